/*
 * Keeps a hand sprite horizontally lined up with a followed object. Its Animator and
 * SpriteRenderer are exposed through statics, so other code can drive its animations
 * (MiniGameScript sets "Point") and hide the sprite during a minigame.
 */
using UnityEngine;

public class GestorAnimacionesMano : MonoBehaviour
{
    public static Animator anim;
    static SpriteRenderer sprite;

    [SerializeField]
    private GameObject objecttofollow;

    [SerializeField]
    private AnimationClip[] animaciones;

    // Start is called before the first frame update
    void Start()
    {
        // The statics hold whichever instance ran Start last, and the static methods need Start to
        // have run first.
        anim = GetComponent<Animator>();
        sprite = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = new Vector3( objecttofollow.transform.position.x, transform.position.y, transform.position.z);
    }

    public static void EndMinigame()
    {
        sprite.enabled = true;
    }

    public static void StartMinigame()
    {
        sprite.enabled = false;
    }

}
