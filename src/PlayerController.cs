/*
 * Moves the player toward the first touch and keeps it inside the right edge of the view. It shows
 * the sayan object once the score reaches 50. Touching a Zeta-tagged FallingObject or a separator
 * calls loseLife, hides sayan and destroys the player.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{

    [SerializeField]
    private GameObject sayan;
    private Vector2 startPos;
    private Vector2 direction;
    private GameManager gameManager;
    private Vector2 screenSize;
    private bool startAnim;

    // Use this for initialization
    void Start()
    {
        startAnim = false;
        gameManager = GameObject.Find("GameManager") 
        .GetComponent<GameManager>();
        transform.position = new Vector2(0f, -1f);
        // Half-width and half-height of the orthographic view in world units.
        screenSize = new Vector2( Camera.main.aspect * Camera.main.orthographicSize , Camera.main.orthographicSize );
    }

    // Update is called once per frame
    void Update()
    {
        Movement();
        // startAnim makes sayan activate only once per player instance.
        if( startAnim == false && UI_Manager.points >= 50)
        {
            startAnim = true;
            sayan.SetActive(true);
        }
    }
    void Movement()
    {
        if (Input.touchCount > 0)
        {
            Touch t1 = Input.GetTouch(0);
            if (t1.phase == TouchPhase.Moved ||
               t1.phase == TouchPhase.Stationary)
            {
                Vector3 target = Camera.main.ScreenToWorldPoint(new Vector3(t1.position.x, t1.position.y, 10));
                // Lerp moves a fraction of the remaining gap each frame. At 60 fps that is 10/60,
                // about a sixth, which gives a smooth follow rather than a jump.
                transform.position = Vector3.Lerp (transform.position, target, Time.deltaTime*10);
            }
        }
        if (transform.position.x > screenSize.x)
        {
            transform.position = new Vector2(screenSize.x, transform.position.y);
        }
    }


    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Zeta")
        {
            FallingObject fallingObject = other.GetComponent<FallingObject>();

            if (fallingObject != null)
            {
                gameManager.loseLife();
                startAnim = false;
                sayan.SetActive(false);
                Destroy(this.gameObject);
            }
        }
        if( other.tag == "separator")
            {
                gameManager.loseLife();
                startAnim = false;
                sayan.SetActive(false);
                Destroy(this.gameObject);
            }
    }

}
