/*
 * These tests build the game's components directly in the test process. They hand the components
 * their references by field name through Engine.Set and advance time one Engine.Frame at a time.
 * Then they check room seating, the throw parabola, the timer display and leaderboard insertion.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The rules the jobs rest on, through the game's own scripts in this process.
/// </summary>
public class RuleTests
{
    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            Engine.Frame();
    }

    /// <summary>
    /// The leaderboard test gives each row two of these as children and reads the name from child
    /// 0.
    /// </summary>
    static TextMeshProUGUI Text(Transform parent = null)
    {
        TextMeshProUGUI text = new GameObject().AddComponent<TextMeshProUGUI>();
        text.transform.SetParent(parent);
        return text;
    }

    [Fact]
    public void RoomGivesTheFirstFreeSpotAndTheShortestQueue()
    {
        RoomData room = new GameObject().AddComponent<RoomData>();
        for (int i = 0; i < 6; i++)
            room.SetBarSpotData(i, new GameObject().AddComponent<PuntoBarra>());
        room.SetArcadeData(0, new GameObject().AddComponent<RecreativaData>());
        room.SetArcadeData(1, new GameObject().AddComponent<RecreativaData>());

        room.GetBarSpotData(0).OcupaSitio();
        // Spot 0 is taken, so the first free spot is 1. Once all six are taken the answer is -1.
        Assert.Equal(1, room.GetFreeBarSpot());
        for (int i = 1; i < 6; i++)
            room.GetBarSpotData(i).OcupaSitio();
        Assert.Equal(-1, room.GetFreeBarSpot());

        // With both arcades empty the answer is 1. After one person comes to arcade 1, arcade 0
        // has the shorter queue.
        Assert.Equal(1, room.GetOptimalArcade());
        room.GetArcadeData(1).VieneUnaPersona();
        Assert.Equal(0, room.GetOptimalArcade());
    }

    [Fact]
    public void ParabolaStartsAndEndsOnItsPointsAndPeaksAtMidFlight()
    {
        Vector3 start = new Vector3(0, 1, 0), end = new Vector3(4, 1, 8);
        Assert.Equal(start, MathParabola.Parabola(start, end, 2, 0));
        // Halfway along, the point between (0,1,0) and (4,1,8) is (2,1,4), and the height of 2
        // lifts it to (2,3,4).
        Assert.Equal(new Vector3(2, 3, 4), MathParabola.Parabola(start, end, 2, 0.5f));
        Assert.Equal(end, MathParabola.Parabola(start, end, 2, 1));
    }

    [Fact]
    public void TimerShowsMinutesAndLeavesStoppedTimeOut()
    {
        TextMeshProUGUI display = Text();
        Engine.Set(new GameObject().AddComponent<UIManager>(), "timeDisplay", display);
        GameManager game = new GameObject().AddComponent<GameManager>();
        Frames(65);
        game.StopTimer();
        // These 128 frames fall while the timer is stopped and must not be counted in the 00:02
        // shown after it resumes.
        Frames(128);
        game.ResumeTimer();
        Frames(64);
        Assert.Equal("00:02", display.text);
        UIManager.instance.UpdateTime(65);
        // 65 seconds shows as one minute and five seconds.
        Assert.Equal("01:05", display.text);
        Object.Destroy(game.gameObject);
        // A frame after Destroy takes this game out of play before other tests run.
        Engine.Frame();
    }

    [Theory]
    [InlineData("00:30")]
    [InlineData("00:40")]
    public void LeaderboardPutsATimeBetweenOrTiedAfterTheStoredOneOnAFullBoardOnce(string time)
    {
        Image[] rows = null;
        // LoadScene runs this builder, giving ten rows of two texts each and a full stored board.
        // It holds AAA 01:00, BBB 00:40, CCC 00:20 and seven DDD 00:10.
        SceneManager.scenes["Ranking"] = () =>
        {
            LeaderboardManager board = new GameObject().AddComponent<LeaderboardManager>();
            rows = Enumerable.Range(0, 10).Select(i => new GameObject().AddComponent<Image>()).ToArray();
            foreach (Image row in rows)
            {
                Text(row.transform);
                Text(row.transform);
            }
            Engine.Set(board, "scoreImgs", rows);
            Engine.Set(board, "newName", Text());
            Engine.Set(board, "newScore", Text());
            Engine.Set(board, "txt", new TextAsset("AAA\n01:00\nBBB\n00:40\nCCC\n00:20\n" + string.Concat(Enumerable.Repeat("DDD\n00:10\n", 7))));
        };
        // 00:30 lies between BBB and CCC, and 00:40 ties BBB and goes after it, so either time
        // lands third.
        UIManager.timeText = time;
        SceneManager.LoadScene("Ranking");
        foreach (char c in "new")
        {
            Input.inputString = c.ToString();
            Engine.Frame();
        }
        for (int i = 0; i < 2; i++)
        {
            Input.key = KeyCode.Space;
            Engine.Frame();
        }
        // The typed "new" is stored as "NEW". A second insertion on Space would push NEW into row
        // 4 as well.
        Assert.Equal(new[] { "AAA", "BBB", "NEW", "CCC", "DDD" }, rows.Take(5).Select(r => r.transform.GetChild(0).GetComponent<TextMeshProUGUI>().text));
    }
}
