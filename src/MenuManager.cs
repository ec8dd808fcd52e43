/*
 * Main menu controls. The last entry in buttons is the how-to-play panel's back button and shows
 * only with that panel; every other button shows only while the panel is hidden. Play and
 * BacktoMenu load scenes by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour
{
    [SerializeField] private Image howToPlay;
    [SerializeField] Button[] buttons;

    void Start()
    {
       howToPlay.gameObject.SetActive(false);
        for(int i = 0; i < buttons.Length - 1; ++i)
        {
            buttons[i].gameObject.SetActive(true);
        }
        // buttons needs at least one element, or this index is out of range.
        buttons[buttons.Length - 1].gameObject.SetActive(false);
    }

    public void Play()
    {
        SceneManager.LoadScene("Ixmelix");
    }

    public void HowToPlay(bool activate)
    {

        howToPlay.gameObject.SetActive(activate);

        for (int i = 0; i < buttons.Length - 1; ++i)
        {
            buttons[i].gameObject.SetActive(!activate);
        }

        buttons[buttons.Length - 1].gameObject.SetActive(activate);

    }

    public void Exit()
    {
        Application.Quit();
    }

    public void BacktoMenu()
    {
        SceneManager.LoadScene("MainMenu");
    }
}
