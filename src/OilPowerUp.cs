/*
 * Remembers the Engine whose trigger the player is inside. When UseOil arrives, it spends one
 * charge to switch that engine on if it is off, so holding the button every frame costs only one
 * charge. GainOil refills the charges to 3, and leaving any Engine trigger forgets the engine.
 */
using UnityEngine;

public class OilPowerUp : MonoBehaviour
{
    Engine closestEngine;
    public int oilCount;
    public void UseOil()
    {
        if(closestEngine != null && oilCount > 0)
        {
            if(closestEngine.activated == false)
            {
                closestEngine.activated = true;
                oilCount--;
            }
        }    
    }

    public void GainOil()
    {
        oilCount = 3;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.CompareTag("Engine"))
        {
            closestEngine = other.gameObject.GetComponent<Engine>();
        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.CompareTag("Engine"))
        {
            closestEngine = null;
        }
    }
}
