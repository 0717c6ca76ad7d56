/*
 * Holds the static score that other scripts read and shows it in the score text. At the end of a
 * run it shows the menu and keeps the best score in PlayerPrefs; hiding the menu triggers
 * GameManager's restart.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;
 

public class UI_Manager : MonoBehaviour
{
    public Text point_text;
    public Text nTextPoints;
    public Text bestScore;

    public GameObject menu;
    public static int points;
    [FormerlySerializedAs("Tap")]
    public GameObject tapHint;

    private int nbestScore;

    private GameManager gameManager;


    void Start()
    {
        nbestScore = PlayerPrefs.GetInt("BestScore", 0);
        points = 0;
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        point_text.text = "Score:" + points;
    }

    public void showMenu()
    {
        // Runs before loseLife resets points, so the final score of the run is compared here.
        if( points > nbestScore)
        {
            nbestScore = points;
            PlayerPrefs.SetInt("BestScore", nbestScore);
        }
        menu.SetActive(true);
        nTextPoints.text = points.ToString();
        bestScore.text = "Best Score:" + nbestScore;
    }

    public void hideMenu()
    {
        // gameover must be set before Restart, so GameManager.Update starts the next round once
        // restart is set and time resumes.
        GameManager.gameover = true;
        gameManager.Restart();        
        menu.SetActive(false);
    }

    public void updatePoint()
    {
        points++;
        point_text.text = "Score:" + points;
    }

    public void showTapHold( bool show)
    {
        tapHint.SetActive(show);
    }
}
