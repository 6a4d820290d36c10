/*
 * Right arrow of the same carousel and the mirror of startLeftButtonn. It uses the shared
 * startSceenValue to pick the panel that enters from rightPos and the one that leaves toward
 * leftPos, then increments the index. Clicking it clears startLeftButtonn.mClicked, which stops
 * the left arrow's animation and hands control of the slide to this script's Update.
 */
using UnityEngine;

public class startRightButtonn : MonoBehaviour {
    float speed = 10.0F;
    public GameObject leftPos;
    public GameObject rightPos;
    public GameObject centerPos;

    GameObject inObject;
    GameObject outObject;
    bool sliding = false;
    public AudioClip btnClick;
    public GameObject LeftButton;
    public GameObject welcomeScreen, lvl10, lvl20, lvl30, lvl40, lvl50;
    // Use this for initialization
    void Start()
    {
        startTime = Time.time;
        injourneyLength = Vector3.Distance(rightPos.transform.position, centerPos.transform.position);
        outjourneyLength = Vector3.Distance(centerPos.transform.position, leftPos.transform.position);
        lvl10.transform.position = leftPos.transform.position;
        lvl20.transform.position = leftPos.transform.position;
    }


    float startTime;
    float injourneyLength;
    float outjourneyLength;

    // Update is called once per frame
    void Update()
    {
        // Runs only while the right arrow was the last one clicked, since the left arrow sets
        // mClicked back to true.
        if (sliding && !startLeftButtonn.mClicked )
        {
            float distCovered = (Time.time - startTime) * speed;
            // Example: with speed 10 and a 10-unit distance from rightPos to centerPos, the
            // entering panel reaches the centre after 1 s.
            float fracJourney = distCovered / injourneyLength;
            inObject.transform.position = Vector3.Lerp(rightPos.transform.position, centerPos.transform.position, fracJourney);

            float fracJourney1 = distCovered / outjourneyLength;
            outObject.transform.position = Vector3.Lerp(centerPos.transform.position, leftPos.transform.position, fracJourney1);
        }
    }

    void OnMouseDown()
    {
        if (smallbtn.MainMusic)
            GetComponent<AudioSource>().PlayOneShot(btnClick);
        // Showing and enabling the left arrow undoes the hiding done when the carousel returned to
        // the welcome screen.
        LeftButton.GetComponent<Renderer>().material.color = Color.white;
        LeftButton.GetComponent<Collider2D>().enabled = true;
        startLeftButtonn.mClicked = false;
        sliding = true;
        // Each index maps to one pair: 0 swaps the welcome screen for lvl10, 1 swaps lvl10 for
        // lvl20, and so on up to 4, which swaps lvl40 for lvl50.
        if (startLeftButtonn.startSceenValue == 0)//level 1
        {
            inObject = lvl10;
            outObject = welcomeScreen;
            lvl20.transform.position = leftPos.transform.position;
            lvl30.transform.position = leftPos.transform.position;
            GetComponent<Collider2D>().enabled = false;
            Invoke("colEnable", 1f);

        }
        else if (startLeftButtonn.startSceenValue == 1)//lvl10
        {
            inObject = lvl20;
            outObject = lvl10;
            lvl30.transform.position = leftPos.transform.position;
            welcomeScreen.transform.position = leftPos.transform.position;
            GetComponent<Collider2D>().enabled = false;
            Invoke("colEnable", 1f);

        }
        else if (startLeftButtonn.startSceenValue == 2)
        {
            inObject = lvl30;
            outObject = lvl20;
            lvl10.transform.position = leftPos.transform.position;
            welcomeScreen.transform.position = leftPos.transform.position;
            GetComponent<Collider2D>().enabled = false;
            Invoke("colEnable", 1f);
        }
        else if (startLeftButtonn.startSceenValue == 3)
        {
            inObject = lvl40;
            outObject = lvl30;
            lvl10.transform.position = leftPos.transform.position;
            welcomeScreen.transform.position = leftPos.transform.position;
            GetComponent<Collider2D>().enabled = false;
            Invoke("colEnable", 1f);

        }
        else if (startLeftButtonn.startSceenValue == 4)
        {
            inObject = lvl50;
            outObject = lvl40;
            // On the last page the arrow hides and disables itself with no colEnable call; only a
            // left-arrow click turns it back on.
            gameObject.GetComponent<Collider2D>().enabled = false;
            GetComponent<Renderer>().material.color = Color.clear;
            lvl10.transform.position = leftPos.transform.position;
            welcomeScreen.transform.position = leftPos.transform.position;
        }
        startTime = Time.time;
        // The left arrow reads this new value, so a right click followed by a left click returns
        // to the same page.
        startLeftButtonn.startSceenValue++;
    }
    /// <summary>
    /// Invoked by name one second after a click, so the string passed to Invoke must match this
    /// method.
    /// </summary>
    void colEnable()
    {
        GetComponent<Collider2D>().enabled = true;
    }
    
}
