using UnityEngine;

public class PuntoBarra : MonoBehaviour
{
    /// <summary>
    /// A flag, not a count: one LiberaSitio frees a spot however often it was taken.
    /// </summary>
    public bool libre = true;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OcupaSitio()
    {
        libre = false;
    }

    public void LiberaSitio()
    {
        libre = true;
        Debug.Log("SITIO LIBERADO");
    }
}
