/*
 * Moves the camera toward one of two targets at a fixed speed each Update. StartMovementDown aims
 * it at minigamePosition and StartBackToBarMovement aims it at the spot it held when it started.
 * Arriving below starts the minigame, and arriving back completes it.
 */
using UnityEngine;

public class CameraMovementComponent : MonoBehaviour
{
    [SerializeField]
    private Vector3 minigamePosition;

    [SerializeField]
    private float speed = 20f;

    Vector3 barPosition;
    Vector3 target;
    bool moving;
    bool goingDown;

    void Start()
    {
        // Captured in Start, so the bar position is wherever the scene placed the camera before
        // its first frame.
        barPosition = transform.position;
    }

    void Update()
    {
        if (!moving)
            return;

        transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);

        // On arrival the minigame starts below, or hands back at the bar.
        if (Vector3.Distance(transform.position, target) == 0)
        {
            moving = false;
            if (goingDown)
                MiniGameScript.instance.StartMinigame();
            else
                MiniGameScript.instance.CompleteMinigame();
        }
    }

    public void StartMovementDown()
    {
        target = minigamePosition;
        goingDown = true;
        moving = true;
    }

    public void StartBackToBarMovement()
    {
        target = barPosition;
        goingDown = false;
        moving = true;
    }
}
