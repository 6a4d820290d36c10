using UnityEngine;

/// <summary>
/// The runner on the horse. Each fixed step it moves forward on x and keeps that step in
/// deltaPosition, which GroundMover follows; a collision kills it and both stop.
/// </summary>
public class HorseMovement : MonoBehaviour
{
    public float speed = 5f;

    public static bool dead;
    public static float deltaPosition;

    void Start()
    {
        // Statics outlive a level reload, so a restart must bring the horse back to life.
        dead = false;
    }

    void FixedUpdate()
    {
        if (dead)
        {
            return;
        }
        deltaPosition = speed * Time.fixedDeltaTime;
        Vector3 pos = transform.position;
        pos.x += deltaPosition;
        transform.position = pos;
    }

    void OnCollisionEnter2D()
    {
        dead = true;
    }
}
