/*
 * On touching an Enemy-tagged collider, the player loses both ability slots, all oil charges and
 * the parasol effect, then blinks for FlashingTime while further hits are ignored. isHurt stays
 * true for the blink and is read by ARERAudio to play a hurt sound. The three collaborators are
 * found once in Start, so each must exist in the scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DroppingItems_IFrames : MonoBehaviour
{
    bool canTakeDamage = true;
    public bool isHurt; 
    public float FlashingTime = 0.6f;
    public float TimeInterval = 0.1f;
    MessageSender messageSender;
    OilPowerUp oilPowerUp;
    ParasolPowerUp parasolPowerUp;



    // Start is called before the first frame update
    void Start()
    {
        messageSender = FindObjectOfType<MessageSender>();
        oilPowerUp = FindObjectOfType<OilPowerUp>();
        parasolPowerUp = FindObjectOfType<ParasolPowerUp>();
    }
    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag ==  "Enemy" && canTakeDamage == true)
        {
            messageSender.slotOne = MessageSender.Abilities.none;
            messageSender.slotTwo = MessageSender.Abilities.none;
            oilPowerUp.oilCount = 0;
            parasolPowerUp.StopUsingParasol();
            Debug.Log("I took damage!!");
            StartCoroutine(Fade(FlashingTime, TimeInterval));
            isHurt = true;
        }
    }

    /// <summary>
    /// Each loop hides all child renderers for one interval, then shows them for another, adding 2
    /// × intervalTime. With 0.6 and 0.1, that is three blinks over 0.6 seconds.
    /// </summary>
    IEnumerator Fade(float time, float intervalTime)
    {
        canTakeDamage = false;
        float elapsedTime = 0.0f;

        while (elapsedTime < time)
        {
            Renderer[] RendererArray = GetComponentsInChildren<Renderer>();
            foreach (Renderer Rend in RendererArray)
            {
                Rend.enabled = false;
            }

            elapsedTime += intervalTime;
            yield return new WaitForSeconds(intervalTime);

            foreach (Renderer Rend in RendererArray)
            {
                Rend.enabled = true;
            }
            elapsedTime += intervalTime;
            yield return new WaitForSeconds(intervalTime);
        }
        canTakeDamage = true;
        isHurt = false;
    }
}
