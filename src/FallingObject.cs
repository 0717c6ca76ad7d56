/*
 * Spins a falling object at a random speed. Below y = -2.5 it scores a point through the Canvas's
 * UI_Manager and destroys itself; it also goes once no life remains.
 */
using UnityEngine;

public class FallingObject : MonoBehaviour
{
    public float rotationSpeed;

    private UI_Manager _uiManager;
    void Start()
    {
        rotationSpeed = Random.Range(200,2000);
        _uiManager = GameObject.Find("Canvas")
        .GetComponent<UI_Manager>();
    }

    void Update()
    {  
        transform.Rotate(0,0, rotationSpeed * Time.deltaTime);
        if (transform.position.y < -2.5f)
        {         
            _uiManager.updatePoint();
            Destroy(this.gameObject);
        }
        else if (GameManager.life < 1)
        {           
            Destroy(this.gameObject);
        }
    }
}
