/*
 * Drains batteryPercentage by batteryChargeLoss per second and uses the charge to drive the
 * connected object. Reaching 1 switches the object and its particle on, reaching 0 switches them
 * off, and any charge in between leaves both as they were. TeslaPowerUp raises the charge from
 * outside, and each frame the sprite is tinted darker in steps as the charge falls.
 */
using UnityEngine;

public class Battery : MonoBehaviour
{
    [SerializeField] private ActivatableObject connectedObject;
    [SerializeField] private float batteryChargeLoss;
    [Range(0f, 1f)]
    public float batteryPercentage = 0f;
    [SerializeField] GameObject batteryParticle;
    private SpriteRenderer sr;
    private float rgbValue = 1f;
    

    void Start()
    {
        sr = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        if(batteryPercentage > 0f)
        {
            // The drain can overshoot below 0 by one frame's worth, and the <= 0 check below still
            // catches that. At a loss of 0.1, a full charge empties in ten seconds.
            batteryPercentage -= Time.deltaTime * batteryChargeLoss;
        }
        if (batteryPercentage >= 1f)
        {
            if(connectedObject != null)
            {
                connectedObject.activated = true;
                batteryParticle.SetActive(true);
            }    
        }
        else if(batteryPercentage <= 0f)
        {
            if (connectedObject != null)
            {
                connectedObject.activated = false;
                batteryParticle.SetActive(false);
            }
        }
        ChangeColor();
        sr.color = new Color(rgbValue, rgbValue, rgbValue, 1f);
    }
    #region spriteDecrease
    /// <summary>
    /// Maps the charge to a grey level in steps, so 0.5 gives 0.6. A charge above 0 and below 0.15
    /// matches no branch, so the last level is kept.
    /// </summary>
    private void ChangeColor()
    {
        if(batteryPercentage >= 1f)
        {
            rgbValue = 1f;
        }
        else if (batteryPercentage <= 1f && batteryPercentage >= 0.9f)
        {
            rgbValue = 0.9f;
        }
        else if (batteryPercentage <= 0.9 && batteryPercentage >= 0.75f)
        {
            rgbValue = 0.8f;
        }
        else if (batteryPercentage <= 0.75 && batteryPercentage >= 0.6f)
        {
            rgbValue = 0.7f;
        }
        else if (batteryPercentage <= 0.6f && batteryPercentage >= 0.45f)
        {
            rgbValue = 0.6f;
        }
        else if (batteryPercentage <= 0.45f && batteryPercentage >= 0.3f)
        {
            rgbValue = 0.5f;
        }
        else if (batteryPercentage <= 0.3f && batteryPercentage >= 0.15f)
        {
            rgbValue = 0.4f;
        }
        else if (batteryPercentage <= 0f)
        {
            rgbValue = 0.3f;
        }
    }
    #endregion
}
