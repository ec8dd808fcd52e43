/*
 * Loads a leaderboard from a text asset of alternating name and score lines and shows it in the
 * scoreImgs rows. The player then types a three-letter name and presses Space to insert the match
 * time from UIManager.timeText in ranked order. Scores are compared as strings, one character at a
 * time over their first five characters, so every score must be at least five characters in the
 * same fixed-width format.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LeaderboardManager : MonoBehaviour
{
   
    [SerializeField] Image[] scoreImgs = new Image[10];
    [SerializeField] TextMeshProUGUI newName;
    [SerializeField] TextMeshProUGUI newScore;
    [SerializeField] TextAsset txt;

    bool hasInsertedScore = false;

    public struct ScoreInfo
    {
        public string name;
        public string score;
    }

    ScoreInfo[] score;

    void Start()
    {
        string[] allScoreInfo = txt.text.Split('\n');
        // Integer division drops an unpaired trailing line: "A\n1\nB\n2\n" splits into 5 pieces,
        // which gives 2 entries, and the empty last piece is ignored. scoreImgs needs at least as
        // many rows as there are entries.
        score = new ScoreInfo[allScoreInfo.Length / 2];
        for (int i = 0; i < score.Length; i++)
        {
            score[i].name = allScoreInfo[i*2];
            score[i].score = allScoreInfo[i * 2 + 1];
            scoreImgs[i].transform.GetChild(0).GetComponent<TextMeshProUGUI>().text = score[i].name;
            scoreImgs[i].transform.GetChild(1).GetComponent<TextMeshProUGUI>().text = score[i].score;
        }

        // Rows beyond the loaded entries are hidden until an insertion fills them.
        for (int i = score.Length; i < scoreImgs.Length; i++)
        {
            scoreImgs[i].gameObject.SetActive(false);
        }

        newName.text = "";
        newScore.text = UIManager.timeText;
    }

    void Update()
    {
        // Each frame, only the first typed character counts, and only if it is lowercase a to z;
        // it is shown uppercased, and the name is capped at three letters.
        if (newName.text.Length < 3)
        {
            if (Input.inputString.Length > 0 && Input.inputString[0] >= 'a' && Input.inputString[0] <= 'z')
            {
                newName.text += Input.inputString[0].ToString().ToUpper();
            }
        }
        else
        {
            if (!hasInsertedScore)
            {
                if (Input.GetKeyDown(KeyCode.Space))
                {
                    Debug.Log("HOLAAA");

                    string current = newScore.text;
                    List<ScoreInfo> scoresAsList = score.ToList<ScoreInfo>();
                    bool newScoreAdded = true;
                    // newScoreAdded stays true while the new score is still unplaced; clearing it
                    // stops the outer loop.
                    for (int i = 0; i < score.Length && newScoreAdded; i++)
                    {
                        for (int j = 0; j < 5; j++)
                        {
                            // The new score goes ahead of entry i at the first position where its
                            // character is larger; for example, "00250" against "00190" differs at
                            // j = 2, where '2' > '1', so it is inserted before that entry.
                            if (current[j] > score[i].score[j])
                            {
                                Debug.Log(current[j].ToString() + " " + score[i].score[j].ToString() + " " + score[i].score);

                                ScoreInfo newS;
                                newS.name = newName.text;
                                newS.score = current;

                                scoresAsList.Insert(i, newS);
                                newScoreAdded = false;

                                break;
                            }

                            // A smaller character at the first difference means entry i ranks
                            // higher, so the loop moves on to the next entry; if all five
                            // characters are equal, the new score also goes after that entry.
                            if (current[j] != score[i].score[j])
                                break;
                        }
                    }

                    ScoreInfo newScoreInfo;
                    newScoreInfo.name = newName.text;
                    newScoreInfo.score = current;
                    // A score that beats no entry is appended last.
                    if (newScoreAdded)
                    {
                        scoresAsList.Add(newScoreInfo);
                    }

                    score = scoresAsList.ToArray();

                    // A full board shows as many entries as it has rows.
                    for (int i = 0; i < score.Length && i < scoreImgs.Length; i++)
                    {
                        scoreImgs[i].gameObject.SetActive(true);
                        scoreImgs[i].transform.GetChild(0).GetComponent<TextMeshProUGUI>().text = score[i].name;
                        scoreImgs[i].transform.GetChild(1).GetComponent<TextMeshProUGUI>().text = score[i].score;
                    }
                    // Only one insertion happens per visit; the updated list lives only in memory,
                    // and nothing here writes it back to txt.
                    hasInsertedScore = true;
                }
                
            }
        }

        // Backspace deletes the last letter, which reopens typing once the name is shorter than
        // three letters.
        if (Input.GetKeyDown(KeyCode.Backspace) && newName.text.Length > 0)
        {
            newName.text = newName.text.Remove(newName.text.Length - 1);
        }
    }
}
