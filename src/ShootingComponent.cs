using UnityEngine;

/// <summary>
/// On the aim that FollowMouseComponent moves: bullets start there, facing its way.
/// </summary>
public class ShootingComponent : MonoBehaviour
{
    public static ShootingComponent instance;

    [SerializeField]
    private GameObject chapaPrefab;

    [SerializeField]
    private GameObject botellaPrefab;

    void Awake()
    {
        instance = this;
    }

    void Update()
    {
        // The hand's throw state calls back on exit: LaunchCerveza's state launches the chapa,
        // LaunchChapa's the bottle.
        if (Input.GetMouseButtonDown(0) && PlayerInventory.instance.TakeChapa())
        {
            GestorAnimacionesMano.anim.SetTrigger("LanzaChapa");
        }
        else if (Input.GetMouseButtonDown(1) && PlayerInventory.instance.TakeBotella())
        {
            GestorAnimacionesMano.anim.SetTrigger("LanzaBotella");
        }
    }

    public void LaunchChapa()
    {
        Instantiate(chapaPrefab, transform.position, transform.rotation);
    }

    public void LaunchCerveza()
    {
        Instantiate(botellaPrefab, transform.position, transform.rotation);
    }
}
