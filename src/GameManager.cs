using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    bool timerStopped;

    public static float CurrentMatchTime;

    /// <summary>
    /// Time origin of the match. Moving it forward while stopped keeps paused time out of
    /// CurrentMatchTime.
    /// </summary>
    private float timeToSubstract;

    public static GameManager instance;

    private void Awake()
    {
        timeToSubstract = Time.time;

        // Survives scene loads until the next match's copy replaces it, with its timer running.
        if (instance != null)
            Destroy(instance.gameObject);
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        
        DontDestroyOnLoad(gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        if (!timerStopped)
        {
            CurrentMatchTime = Time.time - timeToSubstract;
            UIManager.instance.UpdateTime(CurrentMatchTime);
        }
        else
        {
            // Advancing the origin by each frame's length cancels stopped time, e.g. a 5 s stop
            // adds 5 s here.
            timeToSubstract += Time.deltaTime;
        }
    }

    public void StopTimer()
    {
        timerStopped = true;
    }

    public void ResumeTimer()
    {
        timerStopped = false;
    }
}
