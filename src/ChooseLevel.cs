/*
 * Runs a level-select button whose object name is its level number. At start it reads the saved
 * star count and greys out the stars not earned. With no record, all three stars are grey, and if
 * the previous level also has no record, the button itself is dimmed. Pressing shrinks the button,
 * and releasing restores the scale captured at start. Level 1, or a level whose previous level has
 * a saved record, loads the scene at that index. Otherwise only the refusal clip plays, and only
 * when smallbtn.MainMusic is true.
 */
using UnityEngine;

public class ChooseLevel : MonoBehaviour {

    public AudioClip click, noClick;
    public GameObject star1, star2, star3;
    private Vector3 initial = new Vector3();
    private int StarValue;

    void Start () {
        initial = gameObject.transform.localScale;
        // The key is "LEVEL" plus the name, for example "LEVEL3". -1 means no record, and 0 to 3
        // give the number of stars lit.
        StarValue = PlayerPrefs.GetInt("LEVEL" + name, -1);

        if (StarValue == -1)
        {
            star1.GetComponent<Renderer>().material.color = new Color(0.4f, 0.4f, 0.4f, 0.85f);
            star2.GetComponent<Renderer>().material.color = new Color(0.4f, 0.4f, 0.4f, 0.85f);
            star3.GetComponent<Renderer>().material.color = new Color(0.4f, 0.4f, 0.4f, 0.85f);
            // int.Parse(name) needs a numeric name. For button "3" this checks "LEVEL2".
            if (PlayerPrefs.GetInt("LEVEL" + (int.Parse(name) - 1), -1) == -1)
            {
                gameObject.GetComponent<Renderer>().material.color = new Color(0.4f, 0.4f, 0.4f, 0.85f);
                
            }
        }
        if (StarValue == 0)
        {
            star1.GetComponent<Renderer>().material.color = new Color(0.4f, 0.4f, 0.4f, 0.85f);
            star2.GetComponent<Renderer>().material.color = new Color(0.4f, 0.4f, 0.4f, 0.85f);
            star3.GetComponent<Renderer>().material.color = new Color(0.4f, 0.4f, 0.4f, 0.85f);
        }
        if (StarValue == 1)
        {
            star1.GetComponent<Renderer>().material.color = Color.white;
            star2.GetComponent<Renderer>().material.color = new Color(0.4f, 0.4f, 0.4f, 0.85f);
            star3.GetComponent<Renderer>().material.color = new Color(0.4f, 0.4f, 0.4f, 0.85f);

        }
        if (StarValue == 2)
        {
            star1.GetComponent<Renderer>().material.color = Color.white;
            star2.GetComponent<Renderer>().material.color = Color.white;
            star3.GetComponent<Renderer>().material.color = new Color(0.4f, 0.4f, 0.4f, 0.85f);
        }
        if (StarValue == 3)
        {
            star1.GetComponent<Renderer>().material.color = Color.white;
            star2.GetComponent<Renderer>().material.color = Color.white;
            star3.GetComponent<Renderer>().material.color = Color.white;
        }

        // Level 1 has no previous level, so it is set back to full colour after the dimming check
        // above.
        if (name == "1") {
            gameObject.GetComponent<Renderer>().material.color = Color.white;
        }
    }

    void OnMouseUp() {
        gameObject.transform.localScale = initial;
    }

    void OnMouseDown()
    {
        transform.localScale = new Vector3(0.9f,0.9f,0.9f);
        if( name == "1")
        { if (smallbtn.MainMusic)
          { GetComponent<AudioSource>().PlayOneShot(click); }
            // The scene index equals the button number, so button "2" loads build index 2.
            Application.LoadLevel(int.Parse(name));
        }
        else if (PlayerPrefs.GetInt("LEVEL" + (int.Parse(name) - 1), -1) != -1)
        { if (smallbtn.MainMusic)
          { GetComponent<AudioSource>().PlayOneShot(click); }
            Application.LoadLevel(int.Parse(name));
        }
        else if (smallbtn.MainMusic)
        {
            GetComponent<AudioSource>().PlayOneShot(noClick);
        }
    }
}
