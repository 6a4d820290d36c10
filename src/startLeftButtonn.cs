/*
 * Left arrow of a start-menu carousel that slides panels between three marker objects. The static
 * startSceenValue is the page index shared with startRightButtonn. Each click uses the current
 * index to choose which panel enters from leftPos and which leaves toward rightPos, then
 * decrements it. Update then moves both panels by linear interpolation, but only while mClicked is
 * true, so whichever arrow was clicked last drives the motion. Panels outside the current pair are
 * parked at leftPos.
 */
using UnityEngine;

public class startLeftButtonn : MonoBehaviour {

    float speed = 10.0F;
    public GameObject leftPos;
    public GameObject rightPos;
    public GameObject centerPos;
    public GameObject start, exit, rate;
    public GameObject welcomeScreen, lvl10, lvl20, lvl30, lvl40, lvl50;

    /// <summary>
    /// True after a left click and set false by the right arrow; each arrow's Update checks it, so
    /// only one script moves panels at a time.
    /// </summary>
    public static bool mClicked;
    public static int startSceenValue = 0;
    GameObject inObject;
    GameObject outObject;
    bool sliding = false;
    public AudioClip btnClick;
    public GameObject RightBtn;
    // Use this for initialization
    void Start () {
        // Reset on every scene load so the carousel starts on the welcome screen.
        startSceenValue = 0;
        startTime = Time.time;
        injourneyLength = Vector3.Distance(rightPos.transform.position, centerPos.transform.position);
        outjourneyLength = Vector3.Distance(centerPos.transform.position, leftPos.transform.position);
        // Parks the first two level panels out of view at the left marker.
        lvl10.transform.position = leftPos.transform.position;
        lvl20.transform.position = leftPos.transform.position;
    }


    float startTime;
    float injourneyLength;
    float outjourneyLength;

    // Update is called once per frame
    void Update () {
        if(sliding && mClicked)
        {
            // Speed is in units per second: with a 5-unit path, fracJourney reaches 1 after 0.5 s,
            // and Lerp clamps anything beyond 1, so the panels come to rest at their targets.
            float distCovered = (Time.time - startTime) * speed;
            float fracJourney = distCovered / injourneyLength;
            inObject.transform.position = Vector3.Lerp(leftPos.transform.position, centerPos.transform.position, fracJourney);

            float fracJourney1 = distCovered / outjourneyLength;
            outObject.transform.position = Vector3.Lerp(centerPos.transform.position, rightPos.transform.position, fracJourney1);
        }        
    }

    void OnMouseDown()
    {
        if(smallbtn.MainMusic)
            GetComponent<AudioSource>().PlayOneShot(btnClick);
        // Also turns the right arrow back on, since that arrow hides and disables itself on the
        // last page.
        mClicked = true;
        RightBtn.GetComponent<Collider2D>().enabled = true;
        RightBtn.GetComponent<Renderer>().material.color = Color.white;
        sliding = true;

        if (startSceenValue == 0)//exit app
        {
            Application.Quit();
            inObject = lvl30;
            outObject = welcomeScreen;
            lvl10.transform.position = leftPos.transform.position;
            lvl20.transform.position = leftPos.transform.position;
            startSceenValue = 4;
        }
        else if (startSceenValue == 1)//first sceen
        {
            // Returning to the welcome screen hides and disables both arrows and restores the
            // start, rate and exit labels to their stored colour and clickability.
            inObject = welcomeScreen;
            outObject = lvl10;
            lvl20.transform.position = leftPos.transform.position;
            lvl30.transform.position = leftPos.transform.position;



            GetComponent<Renderer>().material.color = Color.clear;
            RightBtn.GetComponent<Renderer>().material.color = Color.clear;
            gameObject.GetComponent<Collider2D>().enabled = false;
            RightBtn.GetComponent<Collider2D>().enabled = false;

            start.GetComponent<Renderer>().material.color = StartLabelWork.oldClr;
            rate.GetComponent<Renderer>().material.color = StartLabelWork.oldClr;
            exit.GetComponent<Renderer>().material.color = StartLabelWork.oldClr;
            start.GetComponent<Collider2D>().enabled = true;
            rate.GetComponent<Collider2D>().enabled = true;
            exit.GetComponent<Collider2D>().enabled = true;

        }
        else if (startSceenValue == 2)
        {
            inObject = lvl10;
            outObject = lvl20;
            welcomeScreen.transform.position = leftPos.transform.position;
            lvl30.transform.position = leftPos.transform.position;
            GetComponent<Collider2D>().enabled = false;
            // The collider stays off for one second so repeated taps cannot restart a slide during
            // that time; colEnable is found by name, so the string must match the method.
            Invoke("colEnable", 1f);

        }
        else if (startSceenValue == 3)
        {
            inObject = lvl20;
            outObject = lvl30;
            lvl10.transform.position = leftPos.transform.position;
            welcomeScreen.transform.position = leftPos.transform.position;
            GetComponent<Collider2D>().enabled = false;
            Invoke("colEnable", 1f);

        }
        else if (startSceenValue == 4)
        {
            inObject = lvl30;
            outObject = lvl40;
            lvl10.transform.position = leftPos.transform.position;
            welcomeScreen.transform.position = leftPos.transform.position;
            GetComponent<Collider2D>().enabled = false;
            Invoke("colEnable", 1f);

        }
        else if (startSceenValue == 5)
        {
            inObject = lvl40;
            outObject = lvl50;
            lvl10.transform.position = leftPos.transform.position;
            welcomeScreen.transform.position = leftPos.transform.position;
            GetComponent<Collider2D>().enabled = false;
            Invoke("colEnable", 1f);

        }
        // Restarting the clock makes Update's travelled distance start from zero for the new pair.
        startTime = Time.time;
        // Each branch above reads the index before this step, so page 2 leads to 1, page 1 to 0,
        // and so on.
        startSceenValue--;






    }
    /// <summary>
    /// Called through Invoke one second after a click to make the arrow clickable again.
    /// </summary>
    void colEnable()
    {
        GetComponent<Collider2D>().enabled = true;
    }

}
