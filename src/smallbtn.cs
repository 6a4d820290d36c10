/*
 * Handles taps on the small in-game buttons and picks the action from the GameObject's name. next
 * and restart load scenes by build index, home loads scene 0, revive requests a Chartboost
 * rewarded video, and musicBtn toggles music. The static MainMusic flag is read from PlayerPrefs
 * on Start and also decides whether the start-menu arrow scripts play their click sound.
 */
using UnityEngine;

public class smallbtn : MonoBehaviour
{
    public Sprite musicOnImg, musicOffImg;
    public AudioClip btnClick;
    public GameObject gameMusic;
    /// <summary>
    /// Static, so all buttons share one flag; it stays on until Start reads the saved value, which
    /// defaults to 1.
    /// </summary>
    public static bool MainMusic = true;

    void Start()
    {
        if (PlayerPrefs.GetInt("MainMusic", 1) == 1)
        {
            MainMusic = true;
        }
        else
        {
            MainMusic = false;
        }
        // Only the music button syncs gameMusic and its sprite; other buttons stop after loading
        // the flag.
        if (gameObject.name != "musicBtn")
        {
            return;
        }
        if (MainMusic)
        {
            gameMusic.SetActive(true);
            gameObject.GetComponent<SpriteRenderer>().sprite = musicOnImg;
        }
        else
        {
            gameMusic.SetActive(false);
            gameObject.GetComponent<SpriteRenderer>().sprite = musicOffImg;
        }

    }
    void OnMouseDown()
    {
        if(MainMusic)
            GetComponent<AudioSource>().PlayOneShot(btnClick);
        if (gameObject.name == "next")
        {
            // loadedLevel is the current scene's build index, so this opens the next scene in
            // build order.
            Application.LoadLevel(Application.loadedLevel + 1);
        }
        else if (gameObject.name == "home")
        {
            Application.LoadLevel(0);
        }
        else if (gameObject.name == "revive")
        {
            ChartboostSDK.Chartboost.showRewardedVideo(ChartboostSDK.CBLocation.Default);
        }
        else if (gameObject.name == "restart")
        {
            Application.LoadLevel(Application.loadedLevel);
        }
        else if (gameObject.name == "musicBtn")
        {            
            MainMusic = !MainMusic;
            if (MainMusic)
            {
                gameObject.GetComponent<SpriteRenderer>().sprite = musicOnImg;
                // Saved so the next Start restores this choice.
                PlayerPrefs.SetInt("MainMusic", 1);

                gameMusic.SetActive(true);
            }
            else
            {
                gameObject.GetComponent<SpriteRenderer>().sprite = musicOffImg;
                PlayerPrefs.SetInt("MainMusic", 0);

                gameMusic.SetActive(false);
            }
        }

    }
}
