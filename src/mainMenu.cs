using UnityEngine;

/// <summary>
/// The mute button's look: exactly one of the sound-on and sound-off icons is active.
/// </summary>
public class mainMenu : MonoBehaviour
{
    public GameObject soundOn;
    public GameObject soundOff;

    public void GUImute()
    {
        soundOn.SetActive(false);
        soundOff.SetActive(true);
    }

    public void GUIUnMute()
    {
        soundOn.SetActive(true);
        soundOff.SetActive(false);
    }
}
