/*
 * Moves background pieces that touch this trigger forward along x, based on their tag. Mountains
 * move 60 units and clouds 30. Sky and pipe pieces move by a multiple of their own box width.
 */
using UnityEngine;

public class BGLooper : MonoBehaviour
{
    public float pipeMax = 5.604462f;
    public float pipeMin = 5.261293f;


    void Start() {

        
    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.gameObject.tag == "mountain")
        {
            Vector3 pos = collider.transform.position;
            pos.x += 60;
            collider.transform.position = pos;

        }
        else if (collider.gameObject.tag == "sky")
        {
            // The cast requires a BoxCollider2D on sky objects; any other collider type throws
            // InvalidCastException.
            float widthOfBGObject = ((BoxCollider2D)collider).size.x;
            Vector3 pos = collider.transform.position;
            // A sky tile 10 wide moves 10*4 - 10/100 = 39.9 units, a hundredth of a width short of
            // four widths.
            pos.x += widthOfBGObject * 4- widthOfBGObject / 100;
            collider.transform.position = pos;
        }
        else if (collider.gameObject.tag == "cloud")
        {
            
            Vector3 pos = collider.transform.position;
            pos.x += 30;
            collider.transform.position = pos;

        }
        // PIPE!!
        else if (collider.gameObject.tag == "Pipe")
        {
            float widthOfBGObject = ((BoxCollider2D)collider).size.x;
            Vector3 pos = collider.transform.position;
            // A pipe 2 wide moves 2*2 - 0.02 = 3.98 units.
            pos.x += widthOfBGObject * 2 - widthOfBGObject / 100;
            collider.transform.position = pos;
        }
    }

}
