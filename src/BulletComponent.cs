/*
 * Flies a thrown projectile along a parabolic arc from its spawn point to whatever a forward
 * raycast hits. On touching an NPC it calls ColisionaChapa or ColisionaBotella according to its
 * BulletType, then destroys itself. MathParabola supplies the arc position, and BulletComponent
 * feeds it elapsed time every frame.
 */
using UnityEngine;

public class MathParabola
{
    private static float ArcHeight(float x, float height)
    {
        // Zero at x = 0 and x = 1 and peaks at height when x = 0.5; for example, height 2 at x =
        // 0.5 gives -2 + 4 = 2.
        return -4 * height * x * x + 4 * height * x;
    }

    public static Vector3 Parabola(Vector3 start, Vector3 end, float height, float t)
    {
        Vector3 mid = Vector3.Lerp(start, end, t);
        return new Vector3(mid.x,
            ArcHeight(t, height) + Mathf.Lerp(start.y, end.y, t),
            mid.z);
    }
}

public class BulletComponent : MonoBehaviour
{
    [SerializeField] private float speed = 2f;
    [SerializeField] private float height = 2f;

    private Transform tr_;

    Vector3 startingPoint, endPoint;

    float elapsedTime = 0;

    enum BulletType { bChapa, bBotella }
    [SerializeField]
    BulletType bType;

    public void SetEndPoint(Vector3 endPoint)
    {
        this.endPoint = endPoint;
    }
    private void OnTriggerEnter(Collider collision)
    {
        MovimientoNPC mov = collision.gameObject.GetComponent<MovimientoNPC>();
        if(mov != null)
        {
            if(bType == BulletType.bChapa)
            {
                mov.ColisionaChapa();
            }
            else
            {
                mov.ColisionaBotella();

            }

            // Only colliders with a MovimientoNPC consume the bullet; other triggers are ignored.
            Destroy(gameObject);
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        tr_ = GetComponent<Transform>();

        RaycastHit hit;
        Physics.Raycast(transform.position, tr_.forward, out hit, Mathf.Infinity);

        startingPoint = tr_.position;
        // If the raycast hits nothing, hit keeps its default value, so endPoint is the world
        // origin.
        endPoint = hit.point;
    }

    // Update is called once per frame
    void Update()
    {
        elapsedTime += Time.deltaTime;
        // t is raw elapsed seconds, so the end point is reached at t = 1; both lerps clamp t,
        // while ArcHeight goes negative past 1, so the y value drops below endPoint.y and the
        // check below removes the bullet.
        tr_.position = MathParabola.Parabola(startingPoint, endPoint, height, elapsedTime);


        if(tr_.position.y < endPoint.y)
        {
            Destroy(this.gameObject);
        }
    }
}
