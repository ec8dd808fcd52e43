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

        // Only the first instance survives scene loads; later copies destroy themselves.
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
            Destroy(gameObject);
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
