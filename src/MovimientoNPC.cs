/*
 * A customer walks to a free bar spot, or to the arcade RoomData picks when GetFreeBarSpot gives
 * -1, and claims it. It then waits while an AngerFill component sits on its anger bar's fill. When
 * that component is gone the customer takes a strike and leaves. ColisionaBotella sends away only
 * a bar customer and ColisionaChapa only an arcade one. Leaving frees the spot or the arcade place
 * before the object is destroyed.
 */
using UnityEngine;

public class MovimientoNPC : MonoBehaviour
{
    [SerializeField]
    private float speed = 0.25f;

    RoomData room;
    GestordeDerrota derrota;

    /// <summary>
    /// Where the customer waits: a bar spot, or else the queue of an arcade.
    /// </summary>
    PuntoBarra barSpot;
    RecreativaData arcade;

    Vector3 target;
    bool waiting;

    GameObject angerFillObject;

    void Start()
    {
        room = FindObjectOfType<RoomData>();
        derrota = FindObjectOfType<GestordeDerrota>();
        // Needs the anger bar as the first child and the fill as that bar's first child, as the
        // scene builder makes them.
        angerFillObject = transform.GetChild(0).GetChild(0).gameObject;

        int spot = room.GetFreeBarSpot();
        if (spot != -1)
        {
            barSpot = room.GetBarSpotData(spot);
            barSpot.OcupaSitio();
            target = barSpot.transform.position;
        }
        else
        {
            arcade = room.GetArcadeData(room.GetOptimalArcade());
            arcade.VieneUnaPersona();
            target = arcade.transform.position;
        }
    }

    void Update()
    {
        if (!waiting)
        {
            transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);

            if (Vector3.Distance(transform.position, target) == 0)
            {
                waiting = true;
                angerFillObject.AddComponent<AngerFill>();
            }
        }
        // AngerFill removes itself once the bar is full.
        else if (angerFillObject.GetComponent<AngerFill>() == null)
        {
            derrota.Strike();
            Leave();
        }
    }

    public void ColisionaBotella()
    {
        if (barSpot != null)
            Leave();
    }

    public void ColisionaChapa()
    {
        if (arcade != null)
            Leave();
    }

    void Leave()
    {
        if (barSpot != null)
            barSpot.LiberaSitio();
        else
            arcade.SeVaUnaPersona();

        Destroy(gameObject);
    }
}
