using UnityEngine;

public class RecreativaData : MonoBehaviour
{
    /// <summary>
    /// Queue length read by RoomData.GetOptimalArcade; it is not clamped at zero.
    /// </summary>
    public int numGenteEsperando = 0;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void VieneUnaPersona()
    {
        numGenteEsperando++;
    }

    public void SeVaUnaPersona()
    {
        numGenteEsperando--;
    }
}
