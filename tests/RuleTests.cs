// The rules and branches that the jobs rest on, beyond what each job's own test shows.
using UnityEngine;
using Xunit;

public class RuleTests : FreshScene
{
    [Fact]
    public void MagnetPullsOnlyTheFirstColliderWithinFiveUnitsOnTheSideItFaces()
    {
        GameObject player = Level.Player();
        Level.Thing("Far", "HeavyMagnet", new Vector3(7f, 0f, 0f));
        GameObject light = Level.Thing("Light", "LightMagnet", new Vector3(-4f, 0f, 0f));
        // One frame of rightward input turns the player to face right before the magnet is put in
        // slot one and fired with the left button.
        Input.SetAxis("Horizontal", 1f);
        PlayerLoop.RunFrame();
        player.GetComponent<MessageSender>().slotOne = MessageSender.Abilities.magnet;
        Input.Hold(KeyCode.Mouse0);
        PlayerLoop.RunFrames(10);
        // The heavy magnet at x 7 is more than five units away, so the player is expected to stay
        // at x 0.
        Assert.Equal(0f, player.transform.position.x);

        // Turned left and then still, it keeps facing left.
        Input.SetAxis("Horizontal", -1f);
        PlayerLoop.RunFrame();
        Input.SetAxis("Horizontal", 0f);
        PlayerLoop.RunFrames(10);
        float pulledTo = light.transform.position.x;
        // The expected position is -4 plus ten frames of 5/60 each, about -3.1667, checked to four
        // decimal places.
        Assert.Equal(-4f + 10 * 5f / 60f, pulledTo, 4);
        // At x -1.5 the wall sits between the player at 0 and the magnet near -3.17, so the wall
        // becomes the first collider on the left.
        Level.Thing("Wall", "Untagged", new Vector3(-1.5f, 0f, 0f));
        PlayerLoop.RunFrames(10);
        Assert.Equal(pulledTo, light.transform.position.x);
    }

    [Fact]
    public void ReleasingRightStopsSlotTwosParasolWhileLeftIsHeld()
    {
        GameObject player = Level.Player();
        MessageSender sender = player.GetComponent<MessageSender>();
        PlayerLoop.RunFrame();
        sender.slotOne = MessageSender.Abilities.magnet;
        sender.slotTwo = MessageSender.Abilities.parasol;
        Input.Hold(KeyCode.Mouse1);
        PlayerLoop.RunFrame();
        Assert.Equal(0.5f, player.GetComponent<Rigidbody2D>().gravityScale);
        Input.Hold(KeyCode.Mouse0);
        PlayerLoop.RunFrame();
        Input.Hold(KeyCode.Mouse1, false);
        PlayerLoop.RunFrame();
        // The parasol's 0.5 is expected to be replaced by a gravity scale of 3 once the right
        // button is released.
        Assert.Equal(3f, player.GetComponent<Rigidbody2D>().gravityScale);
    }

    [Fact]
    public void BatteryGreysToPointNineFromPointNineUp()
    {
        Battery battery = Level.BatteryFor(Level.Barrier(new Vector3(6f, 0f, 0f)), new Vector3(3f, 0f, 0f));
        battery.batteryPercentage = 0.8f;
        PlayerLoop.RunFrame();
        Assert.Equal(0.8f, battery.GetComponent<SpriteRenderer>().color.r);
        battery.batteryPercentage = 0.95f;
        PlayerLoop.RunFrame();
        // At 0.8 the red channel follows the percentage, but at 0.95 it is held at 0.9.
        Assert.Equal(0.9f, battery.GetComponent<SpriteRenderer>().color.r);
    }
}
