// The host's part for a level, as its scene would hold it: the GameObjects, their components and
// their Inspector values. The example builds its level with it, and so do the tests.
using UnityEngine;
using UnityEngine.UI;

public static class Level
{
    /// <summary>The player as a level holds it.</summary>
    public static GameObject Player()
    {
        GameObject player = Thing("Player", "Player", new Vector3(0f, 0f, 0f));
        player.AddComponent<Rigidbody2D>().gravityScale = 3f;
        player.AddComponent<SpriteRenderer>();
        GameObject smoke = new GameObject("Smoke");
        smoke.transform.parent = player.transform;
        smoke.AddComponent<SpriteRenderer>();
        Controller controller = player.AddComponent<Controller>();
        PlayerLoop.SetField(controller, "smokeEffect", smoke);
        controller.jumpTime = 0.35f;
        player.AddComponent<MessageSender>();
        player.AddComponent<MagnetPowerUp>();
        player.AddComponent<TeslaPowerUp>();
        player.AddComponent<OilPowerUp>();
        ParasolPowerUp parasol = player.AddComponent<ParasolPowerUp>();
        PlayerLoop.SetField(parasol, "defaultGravity", 3f);
        PlayerLoop.SetField(parasol, "lowerGravity", 0.5f);
        PlayerLoop.SetField(parasol, "defaultJumpForce", 27f);
        PlayerLoop.SetField(parasol, "lowerJumpForce", 12f);
        player.AddComponent<DroppingItems_IFrames>();
        return player;
    }

    /// <summary>A tagged object with a 1×1 BoxCollider2D: a station, a trigger, a wall.</summary>
    public static GameObject Thing(string name, string tag, Vector3 position)
    {
        GameObject thing = new GameObject(name) { tag = tag };
        thing.transform.position = position;
        thing.AddComponent<BoxCollider2D>();
        return thing;
    }

    /// <summary>A barrier that a Battery or an Engine opens.</summary>
    public static ActivatableObject Barrier(Vector3 position)
    {
        GameObject barrier = Thing("Barrier", "Untagged", position);
        barrier.AddComponent<SpriteRenderer>();
        ActivatableObject activatable = barrier.AddComponent<ActivatableObject>();
        PlayerLoop.SetField(activatable, "activatedSprite", new Sprite { name = "activated" });
        PlayerLoop.SetField(activatable, "deactivatedSprite", new Sprite { name = "deactivated" });
        return activatable;
    }

    /// <summary>A Battery, with its particle off, that opens the barrier.</summary>
    public static Battery BatteryFor(ActivatableObject barrier, Vector3 position)
    {
        GameObject batteryObject = Thing("Battery", "Battery", position);
        batteryObject.AddComponent<SpriteRenderer>();
        GameObject particle = new GameObject("Particle");
        particle.transform.parent = batteryObject.transform;
        particle.SetActive(false);
        Battery battery = batteryObject.AddComponent<Battery>();
        PlayerLoop.SetField(battery, "connectedObject", barrier);
        PlayerLoop.SetField(battery, "batteryChargeLoss", 0.1f);
        PlayerLoop.SetField(battery, "batteryParticle", particle);
        return battery;
    }

    /// <summary>The HUD's two power slot icons and the sprites they show.</summary>
    public static UIPowerSlots PowerSlots()
    {
        GameObject hud = new GameObject("HUD");
        UIPowerSlots powerSlots = hud.AddComponent<UIPowerSlots>();
        foreach (string sprite in new[] { "magneticPowerupImage", "teslaPowerupImage", "parasolPowerupImage", "oilPowerupImage" })
            PlayerLoop.SetField(powerSlots, sprite, new Sprite { name = sprite });
        foreach (string slot in new[] { "slotOne", "slotTwo" })
        {
            GameObject icon = new GameObject(slot);
            icon.transform.parent = hud.transform;
            PlayerLoop.SetField(powerSlots, slot, icon.AddComponent<Image>());
        }
        return powerSlots;
    }
}
