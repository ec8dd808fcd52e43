using TMPro;
using UnityEngine;

public class UIManager : MonoBehaviour
{
    public static UIManager instance;

    /// <summary>
    /// The match time as the HUD shows it, mm:ss; LeaderboardManager reads it for the new score.
    /// </summary>
    public static string timeText;

    [SerializeField]
    private TextMeshProUGUI timeDisplay;

    void Awake()
    {
        instance = this;
    }

    public void UpdateTime(float time)
    {
        int seconds = (int)time;
        timeText = (seconds / 60).ToString("00") + ":" + (seconds % 60).ToString("00");
        timeDisplay.text = timeText;
    }
}
