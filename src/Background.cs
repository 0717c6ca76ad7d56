/*
 * Once a second, while a life remains, sets the sprite's colour to the next entry of colori. It
 * sweeps up the array and then back down, like a ping-pong.
 */
using UnityEngine;

public class Background : MonoBehaviour
{
    public SpriteRenderer m_SpriteRenderer;
    public int colorIndex;
    public Color[] colori;
    private float startTime;
    private float NextColor;
    private bool reverse;

    // Use this for initialization
    void Start()
    {
        colorIndex = 0;
        reverse = false;
        startTime = Time.time;
       
        NextColor = startTime + 1f;
        m_SpriteRenderer = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        
        if (Time.time > NextColor && GameManager.life == 1)
        {
            if (reverse)
            {
                colorIndex--;
                m_SpriteRenderer.color = colori[colorIndex];
                startTime = Time.time;
                NextColor = startTime + 1f;
                if( colorIndex == 0)
                    reverse = false;
            }
            else if (!reverse)
            {
                m_SpriteRenderer.color = colori[colorIndex];
                startTime = Time.time;
                NextColor = startTime + 1f;
                colorIndex++;
                // Going forward, indices 0 to 15 are shown and the index ends at 16. Reverse then
                // steps back to 15, so colori needs at least 16 entries and each end colour shows
                // twice in a row.
                if( colorIndex > 15)
                    reverse = true;
            } 
        }
    }
}
