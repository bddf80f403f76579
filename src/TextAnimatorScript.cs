/*
 * Sets the animator's isPlayerNear flag when any collider enters this trigger and clears it when
 * one leaves, whatever that collider's tag.
 */
using UnityEngine;

public class TextAnimatorScript : MonoBehaviour
{
    Animator animator;



    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
            animator.SetBool("isPlayerNear", true);
    }


    void OnTriggerExit2D(Collider2D other)
    {
        animator.SetBool("isPlayerNear", false);
    }
}
