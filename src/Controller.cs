/*
 * Drives the player from keyboard input each frame. The horizontal axis sets the x velocity and
 * shows a smoke effect while grounded, and the sprite is flipped by negating its x scale. Space
 * gives a variable-height jump: key-down sets the upward velocity and starts a jumpTime countdown,
 * and holding Space keeps adding force until the countdown ends or the key is released. isGrounded
 * is set true again only by entering a trigger collider, and jumpForce is public because
 * ParasolPowerUp rewrites it.
 */
using UnityEngine;

public class Controller : MonoBehaviour
{

    

    [SerializeField] private GameObject smokeEffect;
    public float moveSpeed = 2000f;
    private float jumpTimeCounter = 0;
    public float jumpForce = 27;
    public float jumpTime;
    public bool isGrounded = true;
    private float moveInput;
    private Rigidbody2D rb;
    public bool jump;
    private bool isjumping;
    private bool isFacingRight;


    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        #region Movement
        float moveInput = Input.GetAxis("Horizontal");
        // moveSpeed is in units a minute, whatever the frame rate: at full input, 2000 / 60 gives
        // about 33 units per second.
        rb.velocity = new Vector2(moveInput * moveSpeed / 60f, rb.velocity.y);

        if (moveInput != 0 && isGrounded == true)
        {
            smokeEffect.SetActive(true);
        }
        else
        {
            smokeEffect.SetActive(false);
        }
        #endregion
        #region FacingRight
        // isFacingRight starts false, so the first rightward input flips the x scale; a zero input
        // never flips.
        if (!isFacingRight && moveInput > 0)
        {
            transform.localScale = new Vector3(transform.localScale.x * -1, transform.localScale.y, transform.localScale.z);
            isFacingRight = true;
        }

        else if (moveInput < 0 && isFacingRight)
        {
            transform.localScale = new Vector3(transform.localScale.x * -1, transform.localScale.y, transform.localScale.z);
            isFacingRight = false;
        }
        #endregion
        #region Jump
        if (Input.GetKeyDown(KeyCode.Space) && isGrounded == true)
        {
            isjumping = true;
            jumpTimeCounter = jumpTime;
            isGrounded = false;
            rb.velocity = new Vector2(rb.velocity.x, jumpForce);
            jump = true;
        }
        if(Input.GetKey(KeyCode.Space) && isjumping == true)
        {
            if(jumpTimeCounter > 0)
            {
                isGrounded = false;
                rb.AddForce(transform.up * jumpForce);
                jump = true;
                jumpTimeCounter -= Time.deltaTime;
            }
            else
            {
                isjumping = false;
            }
        }
        if(Input.GetKeyUp(KeyCode.Space))
        {
            isjumping = false;
        }
    }
    #endregion

    /// <summary>
    /// Any trigger entered, whatever its tag, counts as landing, which re-enables the jump and the
    /// smoke.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        isGrounded = true;
    }
    }
