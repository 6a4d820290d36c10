using UnityEngine;

/// <summary>
/// Sits on each label of the welcome screen: "start" leaves it for the first level page, "exit"
/// quits the app.
/// </summary>
public class StartLabelWork : MonoBehaviour
{
    public GameObject start, exit, rate;
    public GameObject RightBtn;

    /// <summary>
    /// The labels' colour. startLeftButtonn gives it back to them on the way home.
    /// </summary>
    public static Color oldClr;

    void Start()
    {
        oldClr = GetComponent<Renderer>().material.color;
    }

    void OnMouseDown()
    {
        if (name == "start")
        {
            // The opposite of the left arrow's way home: the labels are hidden and off, the right
            // arrow shown and on, and its own press slides the first level page in.
            foreach (GameObject label in new[] { start, rate, exit })
            {
                label.GetComponent<Renderer>().material.color = Color.clear;
                label.GetComponent<Collider2D>().enabled = false;
            }
            RightBtn.GetComponent<Renderer>().material.color = Color.white;
            RightBtn.GetComponent<Collider2D>().enabled = true;
            RightBtn.SendMessage("OnMouseDown");
        }
        else if (name == "exit")
        {
            Application.Quit();
        }
    }
}
