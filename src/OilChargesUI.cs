/*
 * Each frame clamps the player's oil charges to numberOfOil and shows one icon per slot: full
 * below the charge count, empty above it, and hidden from index numberOfOil on. With 2 charges,
 * numberOfOil 3 and 5 icons, icons 0–1 are full, icon 2 is empty and icons 3–4 are hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class OilChargesUI : MonoBehaviour
{
    public int oilcount;
    public int numberOfOil;
    public OilPowerUp OilPowerUp;
    public Image[] Oil;
    public Sprite fullOil;
    public Sprite emptyOil;

    // Update is called once per frame
    void Update()
    {
        if(OilPowerUp.oilCount > numberOfOil)
        {
            OilPowerUp.oilCount = numberOfOil;
        }

        for(int i = 0; i < Oil.Length; i++)
        {
            if (i < OilPowerUp.oilCount)
            {
                Oil[i].sprite = fullOil;
            }
            else
            {
                Oil[i].sprite = emptyOil;
            }

            if (i < numberOfOil)
            {
                Oil[i].enabled = true;
            }
            else
            {
                Oil[i].enabled = false;
            }
        }
    }
}
