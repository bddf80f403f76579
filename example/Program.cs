// The start: builds one level (Level.cs) and runs frames. The player takes tesla at a station,
// leaves it, and charges a battery until the barrier opens.
using UnityEngine;

// Builds a player, a tesla station, a barrier with the battery wired to it, and the HUD slots,
// then drives frames and input by hand and prints slot one, the charge and the barrier collider
// after each step. Nothing in the loop raises trigger messages, so the program sends them itself.
GameObject player = Level.Player();
GameObject station = Level.Thing("Tesla station", "teslaPowerStation", new Vector3(-3f, 0f, 0f));
ActivatableObject barrier = Level.Barrier(new Vector3(6f, 0f, 0f));
Battery battery = Level.BatteryFor(barrier, new Vector3(3f, 0f, 0f));
Level.PowerSlots();
MessageSender slots = player.GetComponent<MessageSender>();
BoxCollider2D barrierCollider = barrier.GetComponent<BoxCollider2D>();

void Report(string step) => System.Console.WriteLine(
    $"{step}: slot one {slots.slotOne}, charge {battery.batteryPercentage:0.00}, barrier collider {(barrierCollider.enabled ? "on" : "off")}");

PlayerLoop.RunFrame();
Report("start");

player.SendMessage("OnTriggerStay2D", station.GetComponent<Collider2D>());
Input.Hold(KeyCode.Mouse0);
PlayerLoop.RunFrame();
Input.Hold(KeyCode.Mouse0, false);
PlayerLoop.RunFrame();
Report("clicked left in the station");
player.SendMessage("OnTriggerExit2D", station.GetComponent<Collider2D>());

player.transform.position = battery.transform.position;
player.SendMessage("OnTriggerEnter2D", battery.GetComponent<Collider2D>());
Input.Hold(KeyCode.Mouse0);
// Holds the left button for at most 120 frames, 2 s at 1/60 s, and stops on the first frame the
// barrier's collider is off; it reports every 15th frame and the one that opened it.
for (int frame = 1; barrierCollider.enabled && frame <= 120; frame++)
{
    PlayerLoop.RunFrame();
    if (frame % 15 == 0 || !barrierCollider.enabled)
        Report($"holding left in the battery, frame {frame}");
}
System.Console.WriteLine(barrierCollider.enabled ? "The barrier stayed shut." : "The barrier is open.");
