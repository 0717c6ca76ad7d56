/*
 * Spawns _zPrefab above the view at a random x across its width, repeatedly while life is 1, using
 * a coroutine. At score milestones it places a random separator and restarts that coroutine with a
 * new interval. startSpawn, called by GameManager and by Update, stores each interval so later
 * milestones can shorten it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class SpawnManager : MonoBehaviour
{
    [SerializeField]
    private GameObject _zPrefab;

    [SerializeField]
    private GameObject[] separators;

    

    private bool canPrint;
    private int separatorPoints;

    private Vector2 screenSize;

    public float costanteSpawn;
    private bool primavolta;

    

    // Use this for initialization
    void Start()
    {
        costanteSpawn = 0f;
        primavolta = true;
        canPrint = true;
        separatorPoints = -1;
        screenSize = new Vector2( Camera.main.aspect * Camera.main.orthographicSize , Camera.main.orthographicSize );
    }

    void Update()
    {
        // In each run, the first separator at 15 points restarts spawning with the current interval;
        // each later multiple of 15 also shortens it by 0.05 s, down to 0.05 s.
        if( UI_Manager.points >= 15 && primavolta == true)
        {
            primavolta = false;
            separatorPoints = UI_Manager.points;
            canPrint = false;
            Instantiate(separators[Random.Range (0,separators.Length)]);
            stopAll();
            startSpawn(costanteSpawn); 
        }
        else if( UI_Manager.points % 15 == 0 && separatorPoints != UI_Manager.points )
        {
            canPrint = true;
            if( UI_Manager.points >= 15 && canPrint)
            {
                separatorPoints = UI_Manager.points;
                canPrint = false;
                Instantiate(separators[Random.Range (0,separators.Length)]);
                costanteSpawn = Mathf.Max(costanteSpawn - 0.05f, 0.05f);
                stopAll();
                startSpawn(costanteSpawn);
            }
            else
            {
                // Back at 0 points, a new run has begun.
                primavolta = true;
            }
        }
    }
    public void startSpawn(float interval)
    {
        costanteSpawn = interval;
        // StopAllCoroutines in stopAll must run first, or two spawn loops would overlap.
        StartCoroutine(spawnZ(interval));
    }


    IEnumerator spawnZ(float interval)
    {
        // After life drops below 1, the loop ends at its next wake-up.
        while (GameManager.life == 1)
        {
            Instantiate(_zPrefab,new Vector3( Random.Range(-screenSize.x, screenSize.x ),9,0),Quaternion.identity);
            yield return new WaitForSeconds(interval);
        }
    }
    public void stopAll()
    {
        StopAllCoroutines();
    }
}
