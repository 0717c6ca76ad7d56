/*
 * At start, sizes this object's RectTransform to the canvas's width and height, so the splash
 * covers the whole canvas.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class SplashPage : MonoBehaviour
{
    [FormerlySerializedAs("c")]
    public Canvas canvas;

    // Use this for initialization
    void Start()
    {
        RectTransform canvasRect = canvas.gameObject.GetComponentInParent<RectTransform>();
        RectTransform t= this.gameObject.GetComponentInParent<RectTransform>();

        t.sizeDelta = new Vector2( canvasRect.rect.width, canvasRect.rect.height );
    }
}
