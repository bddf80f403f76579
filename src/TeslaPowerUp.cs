/*
 * Remembers the Battery whose trigger the player is inside. UseTesla, sent every frame the button
 * is held, adds one unit of charge per second. Against a drain of 0.2, the net 0.8 per second
 * fills an empty battery in 1.25 seconds.
 */
using UnityEngine;

public class TeslaPowerUp : MonoBehaviour
{
    Battery closestBattery;
    #region BatteryCharge
    public void UseTesla()
    {
        if (closestBattery != null)
        {
            if (closestBattery.batteryPercentage < 1f)
            {
                closestBattery.batteryPercentage += Time.deltaTime;
            }
        }
    }
    #endregion

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.CompareTag("Battery"))
        {
            closestBattery = other.GetComponent<Battery>();
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.CompareTag("Battery"))
        {
            closestBattery = null;
        }
    }
}
