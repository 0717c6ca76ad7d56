/*
 * Runs the round lifecycle through static life and gameover flags that other scripts read. While
 * gameover is set, Update starts a round on the first tap, or at once after a restart: it spawns
 * the player and starts SpawnManager at a 1.5 s interval. A collision calls loseLife, which stops
 * spawning, shows the score menu and resets the score. The menu's hideMenu then calls Restart,
 * which pauses time and on every second retry shows a rewarded ad before resuming.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Serialization;



public class GameManager : MonoBehaviour
{
    
    [SerializeField]
    [FormerlySerializedAs("a")]
    private GameObject playerPrefab;
    public static int life;
    

    public static bool gameover;

    private SpawnManager _spawnManager;
    public UI_Manager _uiManager;
    private bool primoTurno;
    private bool restart;
    private int countTentativi;

    void Start()
    {
        life = 1;
        countTentativi = 1;
        gameover = true;
        _uiManager = GameObject.Find("Canvas")
        .GetComponent<UI_Manager>();
        Screen.autorotateToLandscapeRight = false;
        Screen.autorotateToLandscapeLeft = false;
        Screen.autorotateToPortraitUpsideDown = false;
        _spawnManager = GameObject.Find("SpawnManager")
        .GetComponent<SpawnManager>();
        _uiManager.showTapHold(true);
        primoTurno = true;
        restart = false;
    
    }

    void Update()
    {
        
        if( gameover == true)
        {
            if( _uiManager.menu.activeSelf == false)
                _uiManager.showTapHold(true);
            // The timeScale check keeps a round from starting while time is frozen for an ad.
            if( Input.GetMouseButtonDown(0) && primoTurno == true && Time.timeScale >0f)
            {
                _uiManager.showTapHold(false);
                life = 1;
                Instantiate(playerPrefab);
                gameover = false;
                primoTurno = false;
                _spawnManager.startSpawn(1.5f);  
            }
            else if( primoTurno == false && restart == true && Time.timeScale >0f)
            {
                _uiManager.showTapHold(false);
                restart = false;
                life = 1;
                Instantiate(playerPrefab);
                gameover = false;    
                _spawnManager.startSpawn(1.5f);  
            }
        }
    }  

    public void loseLife()
    {
            _spawnManager.stopAll();
            life--;
            _uiManager.showMenu();
            // showMenu has already stored the best score, so -1 plus the increment in updatePoint
            // leaves the score at 0 and refreshes the text.
            UI_Manager.points = -1;
            _uiManager.updatePoint();  
    }

    public void Restart()
    {
        Time.timeScale = 0;
        restart = true;
        // countTentativi starts at 1, so the first retry only raises it to 2 and the second retry
        // shows the ad. Time stays at 0 until the ad result or the not-ready branch resumes it.
        if( countTentativi == 2)
        {
            ShowRewardedAd();
            countTentativi = 1;
        }
        else
        {
            countTentativi++;
            Time.timeScale = 1;
        }
    }

    public void ShowRewardedAd()
    {
      if (Advertisement.IsReady())
      {
        var options = new ShowOptions {resultCallback = HandleShowResult};
        Advertisement.Show(options);
      }
      else
            Time.timeScale = 1;
    }

    private void HandleShowResult (ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Time.timeScale = 1;
                break;
            case ShowResult.Skipped:
                Time.timeScale = 1;
                break;
            case ShowResult.Failed:
                Time.timeScale = 1;
                break;
        }
    }

}
