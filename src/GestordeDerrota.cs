/*
 * Counts strikes against the player. Reaching numMaxStrikes stops the shared match timer and loads
 * the Leaderboard scene, and Unstrike takes one strike back.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GestordeDerrota : MonoBehaviour
{
    [SerializeField]
    int numMaxStrikes;

    int currentStrikes;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Strike()
    {
        currentStrikes++;

        // The check uses >=, so if numMaxStrikes is 0 or less, the very first strike ends the
        // game.
        if (currentStrikes >= numMaxStrikes)
        {
            Debug.Log("GAMEOVER");

            GameManager.instance.StopTimer();
            SceneManager.LoadScene("Leaderboard");
        }
    }

    public void Unstrike()
    {
        Debug.Log("UNSTRIKEANDO UWU");
        Debug.Log("AAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA");
        currentStrikes--;
    }
}
