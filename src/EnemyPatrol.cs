/*
 * Walks the enemy along its local left and turns it around whenever the downward ray from
 * groundDetection finds no collider within distanceground.
 */
using UnityEngine;

public class EnemyPatrol : MonoBehaviour
{
    public float speed;
    public float distanceground;
    public float distancewall;
    private bool MovingRight = false;
    public Transform groundDetection;


    private void Update()
    {
        // Translate moves in local space, so the 180° turn about y reverses the walking direction.
        transform.Translate(Vector2.left * speed * Time.deltaTime);

        RaycastHit2D groundinfo = Physics2D.Raycast(groundDetection.position, Vector2.down, distanceground);
        if (groundinfo.collider == false)
        {

            if (MovingRight == false)
            {
                transform.eulerAngles = new Vector3(0, -180, 0);
                MovingRight = true;

            }

            else
            {
                transform.eulerAngles = new Vector3(0, 0, 0);
                MovingRight = false;

            }
        }
    }
}
