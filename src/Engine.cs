using UnityEngine;

/// <summary>
/// Copies its activated flag onto the connected object each frame and shows smoke while on.
/// OilPowerUp sets the flag, and without a connected object neither the object nor the smoke is
/// touched.
/// </summary>
public class Engine : MonoBehaviour
{
    [SerializeField] private ActivatableObject connectedObject;
    [SerializeField] GameObject smokeEffect;
    public bool activated;

    // Update is called once per frame
    void Update()
    {
        if(activated == true)
        {
            if (connectedObject != null)
            {
                connectedObject.activated = true;
                smokeEffect.SetActive(true);
            }
        }
        else
        {
            if (connectedObject != null)
            {
                connectedObject.activated = false;
                smokeEffect.SetActive(false);
            }
        }
    }
}
