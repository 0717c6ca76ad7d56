/*
 * Mirrors a static mute flag onto this AudioSource. The flag is shared by all instances and kept
 * across scene loads. On each toggle it also updates the icons of the Canvas's mainMenu.
 */
using UnityEngine;

public class Audio : MonoBehaviour {

    public AudioSource audioSource;
    public static bool muted;
    private mainMenu _mainMenu;

    // Use this for initialization
    void Start()
    {
        _mainMenu = GameObject.Find("Canvas").GetComponent<mainMenu>();
        audioSource = GetComponent<AudioSource>();
        
        if (muted == false)
        {
            audioSource.mute = false;
        }
        else if( muted == true)
        {
            audioSource.mute = true;
        }
    }

    public void mute_s()
    {
        // The flag is static, so later Start calls apply the new setting.
        muted = !muted;
        audioSource.mute = !audioSource.mute;
        if( muted == false)
            _mainMenu.GUIUnMute();
        if( muted == true)
            _mainMenu.GUImute();
    }
}
