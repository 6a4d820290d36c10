/*
 * On each physics step, unless HorseMovement.dead is set, shifts this object along x by
 * HorseMovement.deltaPosition divided by 1.05, leaving y and z unchanged.
 */
using UnityEngine;

public class GroundMover : MonoBehaviour {

	void FixedUpdate () {
        if (HorseMovement.dead)
        {
            return;
        }
        Vector3 tempPosition = new Vector3();
        tempPosition.y = transform.position.y;
        tempPosition.z = transform.position.z;
        tempPosition.x = transform.position.x + HorseMovement.deltaPosition / 1.05f;
        transform.position = tempPosition;
    }

}
