/*
 * Holds the room's arcade machines, bar spots and table, with lookups for the least-busy arcade
 * and the first free bar spot. Both lookups return -1 when they find nothing to offer.
 */
using UnityEngine;

public class RoomData : MonoBehaviour
{
   [SerializeField]
   private RecreativaData[] recreativas = new RecreativaData[2];
   
   [SerializeField]
   private PuntoBarra[] puntosBarra = new PuntoBarra[6];

    [SerializeField]
    private GameObject lamesa;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public int GetOptimalArcade()
    {
        int min = 0;
        int currentmin = -1;


        for (int i = 0; i < recreativas.Length; i++)
        {
            // Using <= sends ties to the later index: with counts {2, 2} the result is 1.
            if (recreativas[i].numGenteEsperando <= recreativas[min].numGenteEsperando)
            {
                min = i;

                currentmin = min;
            }
        }

        // -1 only when recreativas is empty.
        return currentmin;
    }

    public RecreativaData GetArcadeData(int i)
    {
       return recreativas[i];
    }

    public void SetArcadeData(int i, RecreativaData r)
    {
        recreativas[i] = r;
    }

    public PuntoBarra GetBarSpotData(int i)
    {
        return puntosBarra[i];
    }

    public void SetBarSpotData(int i, PuntoBarra p)
    {
        puntosBarra[i] = p;
    }

    public int GetFreeBarSpot()
    {
        for(int i=0; i< puntosBarra.Length; i++)
        {
            // Returns the lowest free index, or -1 if every spot is taken.
            if (puntosBarra[i].libre == true)
                return i;
        }

        return -1;
    }

    public GameObject GetMesa()
    {
        return lamesa;
    }
}
