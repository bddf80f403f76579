// One test for each job of JOBS.md, through the real components joined as a level joins them
// (example/Level.cs); the test does only the host's part.
using UnityEngine;
using Xunit;

// The stand-in's scene is global: the tests run one at a time, each in a fresh scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class FreshScene
{
    protected FreshScene() => PlayerLoop.NewScene();
}

public class JobTests : FreshScene
{
    [Fact]
    public void Job06_TeslaChargesABattery()
    {
        GameObject player = Level.Player();
        ActivatableObject barrier = Level.Barrier(new Vector3(6f, 0f, 0f));
        Battery battery = Level.BatteryFor(barrier, new Vector3(3f, 0f, 0f));
        GameObject particle = battery.GetComponentsInChildren<Transform>()[1].gameObject;
        PlayerLoop.RunFrame();
        player.GetComponent<MessageSender>().slotOne = MessageSender.Abilities.tesla;
        player.SendMessage("OnTriggerEnter2D", battery.GetComponent<Collider2D>());
        Input.Hold(KeyCode.Mouse0);
        PlayerLoop.RunFrame();
        Assert.Equal(0.9f / 60f, battery.batteryPercentage, 5);
        PlayerLoop.RunFrames(70);
        Assert.False(barrier.GetComponent<BoxCollider2D>().enabled);
        Assert.Equal("activated", barrier.GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(particle.activeSelf);

        Input.Hold(KeyCode.Mouse0, false);
        PlayerLoop.RunFrames(300);
        Assert.InRange(battery.GetComponent<SpriteRenderer>().color.r, 0.5f, 0.7f);
        Assert.False(barrier.GetComponent<BoxCollider2D>().enabled);
        PlayerLoop.RunFrames(320);
        Assert.True(barrier.GetComponent<BoxCollider2D>().enabled);
        Assert.Equal("deactivated", barrier.GetComponent<SpriteRenderer>().sprite.name);
        Assert.False(particle.activeSelf);
    }
}
