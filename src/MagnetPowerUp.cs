/*
 * Tracks the last horizontal direction pressed. On each UseMagnet call, which MessageSender sends
 * every frame a magnet slot's button is held, it casts a 5-unit ray that way. A HeavyMagnet hit
 * pulls the player toward the object's x, and a LightMagnet hit pulls the object toward the
 * player's x, each at 5 units per second, stopping once they are within 2 units.
 */
using UnityEngine;

public class MagnetPowerUp : MonoBehaviour
{

    /// <summary>
    /// Starts false, so the magnet points left until right is first pressed; a zero axis keeps the
    /// last direction.
    /// </summary>
    bool facingRight;



    // Update is called once per frame
    void Update()
    {
        if(Input.GetAxisRaw("Horizontal") < 0)
        {
            facingRight = false;
        }
        else if(Input.GetAxisRaw("Horizontal") > 0)
        {
            facingRight = true;
        }
    }

    public void UseMagnet()
    {
        #region magnetUseManager
        RaycastHit2D hit;
        if(facingRight == true)
        {
            // The ray starts 0.6 units ahead of the centre and so reaches 5.6 units out. A first
            // hit not tagged as a magnet ends the call with no pull.
            hit = Physics2D.Raycast(new Vector2(transform.position.x + 0.6f, transform.position.y), Vector2.right, 5f);
            if(hit == true)
            {
                if(hit.collider.CompareTag("HeavyMagnet") || hit.collider.CompareTag("LightMagnet"))
                {
                    GameObject hitObject = hit.collider.gameObject;
                    if (hit.collider.CompareTag("HeavyMagnet") == true)
                    {
                        // At 60 fps each frame moves 5/60 ≈ 0.083 units, so closing from 4 units
                        // to 2 takes about 24 frames, or 0.4 s.
                        if (Vector2.Distance(transform.position, hitObject.transform.position) > 2f)
                        {
                            // The target keeps the player's own y and sets z to 0, so only
                            // horizontal position changes.
                            transform.position = Vector3.MoveTowards(transform.position, new Vector3(hitObject.transform.position.x, transform.position.y, 0f), 5f * Time.deltaTime);
                        }
                    }
                    else if (hit.collider.CompareTag("LightMagnet") == true)
                    {
                        if (Vector2.Distance(hitObject.transform.position, transform.position) > 2f)
                        {
                            hitObject.transform.position = Vector3.MoveTowards(hitObject.transform.position, new Vector3(transform.position.x, hitObject.transform.position.y, 0f), 5f * Time.deltaTime);

                        }
                    }
                }
            }
        }
        else if (facingRight == false)
        {
            hit = Physics2D.Raycast(new Vector2(transform.position.x - 0.6f, transform.position.y), Vector2.left, 5f);
            if (hit == true)
            {
                if (hit.collider.CompareTag("HeavyMagnet") || hit.collider.CompareTag("LightMagnet"))
                {
                    GameObject hitObject = hit.collider.gameObject;
                    if (hit.collider.CompareTag("HeavyMagnet") == true)
                    {
                        if (Vector2.Distance(transform.position, hitObject.transform.position) > 2f)
                        {
                            transform.position = Vector3.MoveTowards(transform.position, new Vector3(hitObject.transform.position.x, transform.position.y, 0f), 5f * Time.deltaTime);
                        }
                    }
                    else if (hit.collider.CompareTag("LightMagnet") == true)
                    {
                        if (Vector2.Distance(hitObject.transform.position, transform.position) > 2f)
                        {
                            hitObject.transform.position = Vector3.MoveTowards(hitObject.transform.position, new Vector3(transform.position.x, hitObject.transform.position.y, 0f), 5f * Time.deltaTime);

                        }
                    }
                }
            }
        }
        #endregion
    }
}
