/*
 * Eases an object down from y = 10 toward (0.5, 4). It destroys the object once 15 more points are
 * scored, the game is over, or life is not 1.
 */
using UnityEngine;

public class Suicide : MonoBehaviour
{
    private int startPoints;
    // Use this for initialization
    void Start()
    {
        startPoints = UI_Manager.points;
        transform.position = new Vector2( 0.5f, 10f);
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = Vector3.Lerp (transform.position, new Vector2(0.5f,4), Time.deltaTime * 1.5f);       
        if( UI_Manager.points >= startPoints + 15 || GameManager.gameover || GameManager.life != 1)
        {
            Destroy( this.gameObject);
        }
    }
}
