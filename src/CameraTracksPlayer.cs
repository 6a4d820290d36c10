/*
 * Makes this object follow the object tagged Player horizontally. It keeps the x gap measured at
 * start, while y and z stay where they are.
 */
using UnityEngine;

public class CameraTracksPlayer : MonoBehaviour
{

    Transform player;

   float offsetX;

    GameObject player_go;

    // Use this for initialization
    void Start()
    {
        player_go = GameObject.FindGameObjectWithTag("Player");

        // If no Player exists at start, player stays null and Update never moves this object.
        if (player_go == null)
        {
            return;
        }

        player = player_go.transform;

        offsetX = transform.position.x - player.position.x;
    }

    // Update is called once per frame
    void Update()
    {
        if (player != null)
        {
            Vector3 pos = transform.position;
            pos.x = player.position.x + offsetX;


            transform.position = pos;

        }
    }
}
