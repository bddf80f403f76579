/*
 * Holds the two ability slots and turns mouse buttons into ability calls. Away from a power
 * station, holding the left or right button sends the Use message for that slot's ability every
 * frame to components on this GameObject, and frames with neither button held send
 * StopUsingParasol. While standing in a station's trigger, a button press instead copies the
 * station's ability into that slot, and refills oil when that ability is oil. UIPowerSlots reads
 * the slots and DroppingItems_IFrames clears them.
 */
using UnityEngine;

public class MessageSender : MonoBehaviour
{
    public enum Abilities
    {
        none = 0,
        magnet = 1,
        tesla = 2,
        parasol = 3,
        oil = 4

    }
    public Abilities slotOne;
    public Abilities slotTwo;
    public Abilities nearPowerStation;

    /// <summary>
    /// Set by OnTriggerStay2D and cleared on any trigger exit; while true, abilities cannot be
    /// used.
    /// </summary>
    bool nearPowerUp = false;

    // Start is called before the first frame update
    void Start()
    {
        slotOne = Abilities.none;
        slotTwo = Abilities.none;
    }

    // Update is called once per frame
    void Update()
    {
        #region usingAssimilatedPowerUps
        if (nearPowerUp == false)
        {
            // Left takes priority, so with both buttons held only slot one's ability runs.
            if (Input.GetMouseButton(0))
            {
                switch (slotOne)
                {
                    case Abilities.none:
                        Debug.Log("No power up for slot 1");
                        break;
                    case Abilities.magnet:
                        // SendMessage reaches every MonoBehaviour on this GameObject that has a
                        // method of that name, and by default logs an error when none has one.
                        SendMessage("UseMagnet");
                        break;
                    case Abilities.tesla:
                        SendMessage("UseTesla");
                        break;
                    case Abilities.parasol:
                        SendMessage("UseParasol");
                        break;
                    case Abilities.oil:
                        SendMessage("UseOil");
                        break;
                    default:
                        Debug.LogError("Power not found in slot 1");
                        break;



                }


            }
            else if (Input.GetMouseButton(1))
            {
                switch (slotTwo)
                {
                    case Abilities.none:
                        Debug.Log("No power up for slot 2");
                        break;
                    case Abilities.magnet:
                        SendMessage("UseMagnet");
                        break;
                    case Abilities.tesla:
                        SendMessage("UseTesla");
                        break;
                    case Abilities.parasol:
                        SendMessage("UseParasol");
                        break;
                    case Abilities.oil:
                        SendMessage("UseOil");
                        break;
                    default:
                        Debug.LogError("Power not found in slot 2");
                        break;

                }
            }
            else
            {
                // ParasolPowerUp resets gravity and Controller.jumpForce on this message, so those
                // values return to their defaults every idle frame.
                SendMessage("StopUsingParasol");
            }

            // Releasing one button while the other is still held skips the StopUsingParasol above,
            // so the release is handled here for a parasol slot.
            if (Input.GetMouseButtonUp(0))
            {
                switch (slotOne)
                {
                    case Abilities.none:
                        break;
                    case Abilities.magnet:
                        break;
                    case Abilities.tesla:
                        break;
                    case Abilities.oil:
                        break;
                    case Abilities.parasol:
                        SendMessage("StopUsingParasol");
                        break;
                    default:
                        Debug.LogError("What");
                        break;
                }
            }
            else if (Input.GetMouseButtonUp(1))
            {
                switch (slotTwo)
                {
                    case Abilities.none:
                        break;
                    case Abilities.magnet:
                        break;
                    case Abilities.tesla:
                        break;
                    case Abilities.oil:
                        break;
                    case Abilities.parasol:
                        SendMessage("StopUsingParasol");
                        break;
                    default:
                        Debug.LogError("What");
                        break;
                }
            }
        }
        #endregion
        else
        {
            // GetMouseButtonDown fires once per press and overwrites whatever was in the slot, so
            // the same ability may end up in both slots.
            if (Input.GetMouseButtonDown(0))
            {
                slotOne = nearPowerStation;
                if (slotOne == Abilities.oil)
                {
                    // GainOil on OilPowerUp refills the charges to 3.
                    SendMessage("GainOil");
                }
            }
            else if (Input.GetMouseButtonDown(1))
            {
                slotTwo = nearPowerStation;
                if (slotTwo == Abilities.oil)
                {
                    SendMessage("GainOil");
                }
            }
        }
        
       
    }


    /// <summary>
    /// Runs each physics step while overlapping, so nearPowerStation is set again after an exit
    /// from some other trigger. Other tags change nothing.
    /// </summary>
    void OnTriggerStay2D(Collider2D other)
    {
        #region powerUpPickUp
        switch (other.tag)
        {
            case "magnetPowerStation":
                nearPowerStation = Abilities.magnet;
                nearPowerUp = true;
                break;
            case "teslaPowerStation":
                nearPowerStation = Abilities.tesla;
                nearPowerUp = true;
                break;
            case "parasolPowerStation":
                nearPowerStation = Abilities.parasol;
                nearPowerUp = true;
                break;
            case "oilPowerStation":
                nearPowerStation = Abilities.oil;
                nearPowerUp = true;
                break;
        }
        #endregion
    }

    /// <summary>
    /// Any trigger exit clears the station, not just the exit from a station's own trigger.
    /// </summary>
    private void OnTriggerExit2D(Collider2D other)
    {
        nearPowerUp = false;
        nearPowerStation = Abilities.none;    
    }
}
