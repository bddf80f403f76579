/*
 * Swaps the body's gravity scale and Controller.jumpForce between the serialized lower and default
 * values. StopUsingParasol is also sent on idle frames and on damage, so defaultJumpForce replaces
 * whatever the Controller started with.
 */
using UnityEngine;

public class ParasolPowerUp : MonoBehaviour
{
    Rigidbody2D rb;
    Controller playerController;
    [SerializeField] float defaultGravity;
    [SerializeField] float lowerGravity;
    [SerializeField] float defaultJumpForce;
    [SerializeField] float lowerJumpForce;


    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        playerController = FindObjectOfType<Controller>();
    }

    public void UseParasol()
    {
            rb.gravityScale = lowerGravity;
            playerController.jumpForce = lowerJumpForce;
    }
    public void StopUsingParasol()
    {
        rb.gravityScale = defaultGravity;
        playerController.jumpForce = defaultJumpForce;
    }
}
