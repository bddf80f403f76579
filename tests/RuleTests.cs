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
        Input.SetAxis("Horizontal", 1f);
        PlayerLoop.RunFrame();
        player.GetComponent<MessageSender>().slotOne = MessageSender.Abilities.magnet;
        Input.Hold(KeyCode.Mouse0);
        PlayerLoop.RunFrames(10);
        Assert.Equal(0f, player.transform.position.x);

        // Turned left and then still, it keeps facing left.
        Input.SetAxis("Horizontal", -1f);
        PlayerLoop.RunFrame();
        Input.SetAxis("Horizontal", 0f);
        PlayerLoop.RunFrames(10);
        float pulledTo = light.transform.position.x;
        Assert.Equal(-4f + 10 * 5f / 60f, pulledTo, 4);
        Level.Thing("Wall", "Untagged", new Vector3(-1.5f, 0f, 0f));
        PlayerLoop.RunFrames(10);
        Assert.Equal(pulledTo, light.transform.position.x);
    }
}
