/*
 * Mirrors MessageSender's two ability slots into two UI images each frame, choosing the serialized
 * sprite for each ability and hiding the image when a slot is empty. The MessageSender is found
 * once in Start, so one must be in the scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPowerSlots : MonoBehaviour
{
    [SerializeField] Sprite magneticPowerupImage;
    [SerializeField] Sprite teslaPowerupImage;
    [SerializeField] Sprite parasolPowerupImage;
    [SerializeField] Sprite oilPowerupImage;
    [SerializeField] Image slotOne;
    [SerializeField] Image slotTwo;
    MessageSender messageSender; 

    // Start is called before the first frame update
    void Start()
    {
        messageSender = FindObjectOfType<MessageSender>();
    }

    // Update is called once per frame
    void Update()
    {
        // A value outside the five enum members matches no case and leaves the image as it was.
        switch (messageSender.slotOne)
        {
            case MessageSender.Abilities.none:
                // Alpha 0 hides the image; its old sprite stays assigned but unseen.
                slotOne.color = new Color(255f, 255f, 255f, 0f);


                break;
            case MessageSender.Abilities.magnet:
                // 255 is above Color's 0–1 range; UI vertex colours clamp it to 1, so the icon
                // shows untinted and opaque.
                slotOne.color = new Color(255f, 255f, 255f, 255f);
                slotOne.sprite = magneticPowerupImage;
                break;
            case MessageSender.Abilities.tesla:
                slotOne.color = new Color(255f, 255f, 255f, 255f);
                slotOne.sprite = teslaPowerupImage;
                break;
            case MessageSender.Abilities.parasol:
                slotOne.color = new Color(255f, 255f, 255f, 255f);
                slotOne.sprite = parasolPowerupImage;
                break;
            case MessageSender.Abilities.oil:
                slotOne.color = new Color(255f, 255f, 255f, 255f);
                slotOne.sprite = oilPowerupImage;
                break;
        }
#region slotTwoAbility
        // Slot two gets the same mapping and is read independently of slot one.
        switch (messageSender.slotTwo)
        {
            case MessageSender.Abilities.none:
                slotTwo.color = new Color(255f, 255f, 255f, 0f);


                break;
            case MessageSender.Abilities.magnet:
                slotTwo.color = new Color(255f, 255f, 255f, 255f);
                slotTwo.sprite = magneticPowerupImage;
                break;
            case MessageSender.Abilities.tesla:
                slotTwo.color = new Color(255f, 255f, 255f, 255f);
                slotTwo.sprite = teslaPowerupImage;
                break;
            case MessageSender.Abilities.parasol:
                slotTwo.color = new Color(255f, 255f, 255f, 255f);
                slotTwo.sprite = parasolPowerupImage;
                break;
            case MessageSender.Abilities.oil:
                slotTwo.color = new Color(255f, 255f, 255f, 255f);
                slotTwo.sprite = oilPowerupImage;
                break;
        }
        #endregion
    }
}
