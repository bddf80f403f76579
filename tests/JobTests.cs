// One test for each job of JOBS.md, through the real components joined as a level joins them
// (example/Level.cs); the test does only the host's part.
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The stand-in's scene is global: the tests run one at a time, each in a fresh scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// JobTests derives from this, and xUnit builds a new instance for every test, so each test starts
/// with no objects, no input, 1/60 s frames, time zero, no quit and scene index 0.
/// </summary>
public abstract class FreshScene
{
    protected FreshScene() => PlayerLoop.NewScene();

    /// <summary>Presses the button for a frame, then lets it go for a frame.</summary>
    protected static void Click(KeyCode button)
    {
        // Held for one frame, GetKeyDown is true in that frame; let go, GetKeyUp is true in the
        // next, because EndFrame copies the held set at the end of each frame.
        Input.Hold(button);
        PlayerLoop.RunFrame();
        Input.Hold(button, false);
        PlayerLoop.RunFrame();
    }

    /// <summary>
    /// A Collision2D as the host would hand it over: a new box at (1, 0, 0) whose name and tag are
    /// both the given tag. Only the object reaches the receiver, because nothing checks positions
    /// for contacts.
    /// </summary>
    protected static Collision2D Touch(string tag) => new Collision2D { gameObject = Level.Thing(tag, tag, new Vector3(1f, 0f, 0f)) };

    /// <summary>
    /// Console output, and with it Debug.Log and LogError, goes to a new writer for the rest of the
    /// test, so the test reads only what was written after this call.
    /// </summary>
    protected static StringWriter CaptureLog()
    {
        StringWriter log = new StringWriter();
        System.Console.SetOut(log);
        return log;
    }
}

public class JobTests : FreshScene
{
    [Fact]
    public void Job01_RunAndTurn()
    {
        GameObject player = Level.Player();
        // GetComponentsInChildren walks the scene list in creation order and counts the object
        // itself, so index 0 is the player's Transform and index 1 is the Smoke child made in
        // Level.Player.
        GameObject smoke = player.GetComponentsInChildren<Transform>()[1].gameObject;
        Input.SetAxis("Horizontal", 0.5f);
        PlayerLoop.RunFrame();
        // 0.5 × 2000 / 60 ≈ 16.667, checked to three places. The Rigidbody2D moves nothing by
        // itself, so velocity holds exactly what was set during the frame.
        Assert.Equal(0.5f * 2000f / 60f, player.GetComponent<Rigidbody2D>().velocity.x, 3);
        Assert.True(smoke.activeSelf);
        // The speed does not change with the frame rate.
        Time.deltaTime = 1f / 30f;
        PlayerLoop.RunFrame();
        Assert.Equal(0.5f * 2000f / 60f, player.GetComponent<Rigidbody2D>().velocity.x, 3);
        // After moving right with the axis at 0.5, the test expects localScale.x of -1; after
        // moving left, 1.
        Assert.Equal(-1f, player.transform.localScale.x);
        Input.SetAxis("Horizontal", -1f);
        PlayerLoop.RunFrame();
        Assert.Equal(1f, player.transform.localScale.x);
        Input.SetAxis("Horizontal", 0f);
        PlayerLoop.RunFrame();
        Assert.False(smoke.activeSelf);
        // Moving in the air makes no smoke.
        Input.SetAxis("Horizontal", 1f);
        Input.Hold(KeyCode.Space);
        PlayerLoop.RunFrames(2);
        Assert.False(smoke.activeSelf);
    }

    [Fact]
    public void Job02_Jump()
    {
        GameObject player = Level.Player();
        Rigidbody2D body = player.GetComponent<Rigidbody2D>();
        player.GetComponent<Controller>().jumpTime = 0.5f;
        // With 0.125 s frames, 3.375 is 27 × 0.125, and four such frames fill the 0.5 s jumpTime.
        // So one held frame is expected to give 27 + 3.375, and ten held frames to stop at 27 + 4
        // × 3.375 = 40.5.
        Time.deltaTime = 0.125f;
        Input.Hold(KeyCode.Space);
        PlayerLoop.RunFrame();
        Assert.Equal(27f + 3.375f, body.velocity.y);
        PlayerLoop.RunFrames(9);
        Assert.Equal(27f + 4 * 3.375f, body.velocity.y);

        // The Ground trigger comes first. Space is then released for one frame so that the next
        // hold is a fresh GetKeyDown, and two held frames give 27 + 2 × 3.375 = 33.75.
        player.SendMessage("OnTriggerEnter2D", Level.Thing("Ground", "Untagged", new Vector3(0f, -1f, 0f)).GetComponent<Collider2D>());
        Input.Hold(KeyCode.Space, false);
        PlayerLoop.RunFrame();
        Input.Hold(KeyCode.Space);
        PlayerLoop.RunFrames(2);
        Assert.Equal(27f + 2 * 3.375f, body.velocity.y);
        // Released, the boost ends, and a press in the air is refused.
        Input.Hold(KeyCode.Space, false);
        PlayerLoop.RunFrame();
        Input.Hold(KeyCode.Space);
        PlayerLoop.RunFrame();
        // Still 33.75: the body keeps its velocity because nothing falls, so any new jump or boost
        // would show up as a change.
        Assert.Equal(27f + 2 * 3.375f, body.velocity.y);
    }

    [Fact]
    public void Job03_TakeAPowerAtAStation()
    {
        GameObject player = Level.Player();
        MessageSender sender = player.GetComponent<MessageSender>();
        // The stay message is sent only once, and Click then spends two frames, the press frame
        // and the release frame.
        player.SendMessage("OnTriggerStay2D", Level.Thing("Magnet station", "magnetPowerStation", new Vector3(0f, 0f, 0f)).GetComponent<Collider2D>());
        Click(KeyCode.Mouse0);
        Assert.Equal(MessageSender.Abilities.magnet, sender.slotOne);
        player.SendMessage("OnTriggerStay2D", Level.Thing("Parasol station", "parasolPowerStation", new Vector3(0f, 0f, 0f)).GetComponent<Collider2D>());
        Click(KeyCode.Mouse0);
        Assert.Equal(MessageSender.Abilities.parasol, sender.slotOne);
        Collider2D oilStation = Level.Thing("Oil station", "oilPowerStation", new Vector3(0f, 0f, 0f)).GetComponent<Collider2D>();
        player.SendMessage("OnTriggerStay2D", oilStation);
        // Mouse1 fills slot two, and the test also expects three oil charges from the oil station.
        Click(KeyCode.Mouse1);
        Assert.Equal(MessageSender.Abilities.oil, sender.slotTwo);
        Assert.Equal(3, player.GetComponent<OilPowerUp>().oilCount);

        // After leaving the oil station, holding Mouse0 uses slot one. Parasol gravity is 0.5, the
        // lowerGravity that Level sets.
        player.SendMessage("OnTriggerExit2D", oilStation);
        Input.Hold(KeyCode.Mouse0);
        PlayerLoop.RunFrame();
        Assert.Equal(MessageSender.Abilities.parasol, sender.slotOne);
        Assert.Equal(0.5f, player.GetComponent<Rigidbody2D>().gravityScale);
    }

    [Fact]
    public void Job04_UseThePowerInASlot()
    {
        GameObject player = Level.Player();
        Rigidbody2D body = player.GetComponent<Rigidbody2D>();
        // One frame first, so every Start has run before slot two is set by hand.
        PlayerLoop.RunFrame();
        player.GetComponent<MessageSender>().slotTwo = MessageSender.Abilities.parasol;
        Input.Hold(KeyCode.Mouse1);
        // Holding Mouse1 uses slot two's parasol, giving gravity 0.5; letting go restores Level's
        // defaultGravity of 3.
        PlayerLoop.RunFrame();
        Assert.Equal(0.5f, body.gravityScale);
        Input.Hold(KeyCode.Mouse1, false);
        PlayerLoop.RunFrame();
        Assert.Equal(3f, body.gravityScale);

        // Output is captured only from here, so the expected text is exactly one line printed in
        // the next frame, with slot one empty.
        StringWriter log = CaptureLog();
        Input.Hold(KeyCode.Mouse0);
        PlayerLoop.RunFrame();
        Assert.Equal("No power up for slot 1" + System.Environment.NewLine, log.ToString());
    }

    [Fact]
    public void Job05_Magnet()
    {
        GameObject player = Level.Player();
        // The heavy magnet is 4 to the right and the light one 4 to the left. A frame with the
        // axis at 1 turns the player right before the magnet is used.
        GameObject heavy = Level.Thing("Heavy", "HeavyMagnet", new Vector3(4f, 0f, 0f));
        GameObject light = Level.Thing("Light", "LightMagnet", new Vector3(-4f, 0f, 0f));
        Input.SetAxis("Horizontal", 1f);
        PlayerLoop.RunFrame();
        player.GetComponent<MessageSender>().slotOne = MessageSender.Abilities.magnet;
        Input.Hold(KeyCode.Mouse0);
        PlayerLoop.RunFrames(60);
        // After 60 held frames the player is expected within a band just under 2 of the heavy
        // object, while the light one, behind the player, stays at x -4.
        Assert.InRange(Vector2.Distance(player.transform.position, heavy.transform.position), 2f - 5f / 60f, 2f);
        Assert.Equal(-4f, light.transform.position.x);

        // Turned left, 90 frames are expected to bring the player into the same band around the
        // light object.
        Input.SetAxis("Horizontal", -1f);
        PlayerLoop.RunFrames(90);
        Assert.InRange(Vector2.Distance(player.transform.position, light.transform.position), 2f - 5f / 60f, 2f);
    }

    [Fact]
    public void Job06_TeslaChargesABattery()
    {
        GameObject player = Level.Player();
        ActivatableObject barrier = Level.Barrier(new Vector3(6f, 0f, 0f));
        Battery battery = Level.BatteryFor(barrier, new Vector3(3f, 0f, 0f));
        // Index 1 is the Particle child, for the same creation-order reason as the player's smoke.
        GameObject particle = battery.GetComponentsInChildren<Transform>()[1].gameObject;
        PlayerLoop.RunFrame();
        player.GetComponent<MessageSender>().slotOne = MessageSender.Abilities.tesla;
        player.SendMessage("OnTriggerEnter2D", battery.GetComponent<Collider2D>());
        Input.Hold(KeyCode.Mouse0);
        PlayerLoop.RunFrame();
        // After one held frame at 1/60 s the charge is 0.9 / 60 = 0.015, checked to five places.
        Assert.Equal(0.9f / 60f, battery.batteryPercentage, 5);
        // By 71 held frames the barrier must be open: its collider off, the sprite Level named
        // activated shown, and the particle on.
        PlayerLoop.RunFrames(70);
        Assert.False(barrier.GetComponent<BoxCollider2D>().enabled);
        Assert.Equal("activated", barrier.GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(particle.activeSelf);

        Input.Hold(KeyCode.Mouse0, false);
        // After 300 frames released, the barrier is still open and the battery's red channel is
        // expected between 0.5 and 0.7; 320 more frames shut it and hide the particle.
        PlayerLoop.RunFrames(300);
        Assert.InRange(battery.GetComponent<SpriteRenderer>().color.r, 0.5f, 0.7f);
        Assert.False(barrier.GetComponent<BoxCollider2D>().enabled);
        PlayerLoop.RunFrames(320);
        Assert.True(barrier.GetComponent<BoxCollider2D>().enabled);
        Assert.Equal("deactivated", barrier.GetComponent<SpriteRenderer>().sprite.name);
        Assert.False(particle.activeSelf);
    }

    [Fact]
    public void Job07_OilStartsAnEngine()
    {
        GameObject player = Level.Player();
        OilPowerUp oil = player.GetComponent<OilPowerUp>();
        ActivatableObject barrier = Level.Barrier(new Vector3(6f, 0f, 0f));
        GameObject engineObject = Level.Thing("Engine", "Engine", new Vector3(2f, 0f, 0f));
        // The Engine is wired by hand, as the Inspector would do it: a barrier to open and a smoke
        // object that starts hidden.
        GameObject smoke = new GameObject("Engine smoke");
        smoke.SetActive(false);
        Engine engine = engineObject.AddComponent<Engine>();
        PlayerLoop.SetField(engine, "connectedObject", barrier);
        PlayerLoop.SetField(engine, "smokeEffect", smoke);
        PlayerLoop.RunFrame();
        player.GetComponent<MessageSender>().slotOne = MessageSender.Abilities.oil;
        oil.oilCount = 2;
        player.SendMessage("OnTriggerEnter2D", engineObject.GetComponent<Collider2D>());
        // One click with two charges spends one and starts the engine. A second click, with the
        // engine already running, spends nothing.
        Click(KeyCode.Mouse0);
        Assert.Equal(1, oil.oilCount);
        Assert.False(barrier.GetComponent<BoxCollider2D>().enabled);
        Assert.True(smoke.activeSelf);
        Click(KeyCode.Mouse0);
        Assert.Equal(1, oil.oilCount);

        // The engine is switched off by hand with no oil left. A click must not restart it, and
        // the barrier is expected shut again.
        engine.activated = false;
        oil.oilCount = 0;
        Click(KeyCode.Mouse0);
        Assert.False(engine.activated);
        Assert.True(barrier.GetComponent<BoxCollider2D>().enabled);
    }

    [Fact]
    public void Job08_ParasolGlide()
    {
        GameObject player = Level.Player();
        Controller controller = player.GetComponent<Controller>();
        PlayerLoop.RunFrame();
        player.GetComponent<MessageSender>().slotOne = MessageSender.Abilities.parasol;
        // Holding slot one's parasol sets gravity 0.5 and jumpForce 12, Level's lower values;
        // release restores 3 and 27.
        Input.Hold(KeyCode.Mouse0);
        PlayerLoop.RunFrame();
        Assert.Equal(0.5f, player.GetComponent<Rigidbody2D>().gravityScale);
        Assert.Equal(12f, controller.jumpForce);
        Input.Hold(KeyCode.Mouse0, false);
        PlayerLoop.RunFrame();
        Assert.Equal(3f, player.GetComponent<Rigidbody2D>().gravityScale);
        Assert.Equal(27f, controller.jumpForce);
    }

    [Fact]
    public void Job09_EnemyContact()
    {
        GameObject player = Level.Player();
        MessageSender sender = player.GetComponent<MessageSender>();
        DroppingItems_IFrames hurt = player.GetComponent<DroppingItems_IFrames>();
        PlayerLoop.RunFrame();
        sender.slotOne = MessageSender.Abilities.parasol;
        sender.slotTwo = MessageSender.Abilities.oil;
        player.GetComponent<OilPowerUp>().oilCount = 3;
        // The parasol is held so that the test can see a hit also put gravity back to 3.
        Input.Hold(KeyCode.Mouse0);
        PlayerLoop.RunFrame();
        // A Crate contact is not an Enemy, so both slots stay as they are.
        player.SendMessage("OnCollisionEnter2D", Touch("Crate"));
        Assert.Equal(MessageSender.Abilities.oil, sender.slotTwo);

        // The first Enemy hit empties both slots and the oil, ends the glide and hides every
        // renderer of the player and its smoke.
        player.SendMessage("OnCollisionEnter2D", Touch("Enemy"));
        Assert.Equal(MessageSender.Abilities.none, sender.slotOne);
        Assert.Equal(MessageSender.Abilities.none, sender.slotTwo);
        Assert.Equal(0, player.GetComponent<OilPowerUp>().oilCount);
        Assert.Equal(3f, player.GetComponent<Rigidbody2D>().gravityScale);
        Assert.True(hurt.isHurt);
        Assert.All(player.GetComponentsInChildren<Renderer>(), renderer => Assert.False(renderer.enabled));

        sender.slotOne = MessageSender.Abilities.magnet;
        // A second hit while hurt keeps the magnet, and six frames later the renderers are
        // expected on again.
        player.SendMessage("OnCollisionEnter2D", Touch("Enemy"));
        Assert.Equal(MessageSender.Abilities.magnet, sender.slotOne);
        PlayerLoop.RunFrames(6);
        Assert.All(player.GetComponentsInChildren<Renderer>(), renderer => Assert.True(renderer.enabled));
        // The blinking and the block last FlashingTime, 0.6 s, and no longer; then a contact hurts again.
        PlayerLoop.RunFrames(12);
        // At 18 frames, 0.3 s after the first hit, a contact is still ignored. At 39 frames, 0.65
        // s, the hurt state is over and the next hit empties slot one.
        player.SendMessage("OnCollisionEnter2D", Touch("Enemy"));
        Assert.Equal(MessageSender.Abilities.magnet, sender.slotOne);
        PlayerLoop.RunFrames(21);
        Assert.False(hurt.isHurt);
        Assert.All(player.GetComponentsInChildren<Renderer>(), renderer => Assert.True(renderer.enabled));
        player.SendMessage("OnCollisionEnter2D", Touch("Enemy"));
        Assert.Equal(MessageSender.Abilities.none, sender.slotOne);
    }

    [Fact]
    public void Job10_PowerSlotIcons()
    {
        GameObject player = Level.Player();
        // The icons come in creation order: index 0 is slotOne's Image and index 1 is slotTwo's.
        Image[] icons = Level.PowerSlots().GetComponentsInChildren<Image>();
        PlayerLoop.RunFrame();
        player.GetComponent<MessageSender>().slotOne = MessageSender.Abilities.tesla;
        PlayerLoop.RunFrame();
        // Level names each sprite after its field, so the name shows which sprite slot one
        // displays; the empty slot two is expected fully transparent.
        Assert.Equal("teslaPowerupImage", icons[0].sprite.name);
        Assert.NotEqual(0f, icons[0].color.a);
        Assert.Equal(0f, icons[1].color.a);
    }

    [Fact]
    public void Job11_OilChargeIcons()
    {
        OilPowerUp oil = Level.Player().GetComponent<OilPowerUp>();
        // The oil charge display is wired by hand: three Images, a full and an empty sprite, and
        // numberOfOil set to 2.
        OilChargesUI charges = new GameObject("Oil charges").AddComponent<OilChargesUI>();
        charges.OilPowerUp = oil;
        charges.numberOfOil = 2;
        charges.Oil = Enumerable.Range(0, 3).Select(i => new GameObject("Oil " + i).AddComponent<Image>()).ToArray();
        charges.fullOil = new Sprite();
        charges.emptyOil = new Sprite();
        // After GainOil and one frame the count is expected at 2, with the first two Images full
        // and the third hidden.
        oil.GainOil();
        PlayerLoop.RunFrame();
        Assert.Equal(2, oil.oilCount);
        Assert.Equal(new[] { charges.fullOil, charges.fullOil }, charges.Oil.Take(2).Select(image => image.sprite));
        Assert.Equal(new[] { true, true, false }, charges.Oil.Select(image => image.enabled));
        // With one charge left, the second Image is expected to show the empty sprite.
        oil.oilCount = 1;
        PlayerLoop.RunFrame();
        Assert.Equal(new[] { charges.fullOil, charges.emptyOil }, charges.Oil.Take(2).Select(image => image.sprite));
    }

    [Fact]
    public void Job12_EnemyPatrol()
    {
        // The ground box is 4.1 wide and centred at y -1, so it spans x -2.05 to 2.05 and y -1.5
        // to -0.5.
        Level.Thing("Ground", "Untagged", new Vector3(0f, -1f, 0f)).GetComponent<BoxCollider2D>().size = new Vector2(4.1f, 1f);
        GameObject enemy = Level.Thing("Enemy", "Enemy", new Vector3(0f, 0f, 0f));
        GameObject groundDetection = new GameObject("groundDetection");
        groundDetection.transform.parent = enemy.transform;
        // The detector sits 0.6 left of and below the enemy. At y -0.6 it starts within the
        // ground's height, and Raycast counts a ray that starts inside a box as a hit.
        groundDetection.transform.localPosition = new Vector3(-0.6f, -0.6f, 0f);
        EnemyPatrol patrol = enemy.AddComponent<EnemyPatrol>();
        patrol.speed = 6f;
        patrol.distanceground = 1f;
        patrol.groundDetection = groundDetection.transform;
        // At speed 6 each 1/60 s frame covers 0.1, so 15 frames reach x -1.5. The detector is then
        // at -2.1, past the edge at -2.05, and the test expects the turn there.
        PlayerLoop.RunFrames(15);
        Assert.Equal(-1.5f, enemy.transform.position.x, 3);
        // With a turn of -180 about Y, Transform.Turn mirrors local x, so Translate now moves
        // right and the detector leads at x + 0.6.
        Assert.Equal(-180f, enemy.transform.eulerAngles.y);
        PlayerLoop.RunFrames(10);
        Assert.Equal(-0.5f, enemy.transform.position.x, 3);
        // 20 more frames from -0.5 reach 1.5, which puts the detector at 2.1, past the right edge,
        // so the turn back to 0 is expected.
        PlayerLoop.RunFrames(20);
        Assert.Equal(0f, enemy.transform.eulerAngles.y);
    }

    [Fact]
    public void Job13_Dialogue()
    {
        GameObject box = new GameObject("Dialogue box");
        DialogueManager manager = box.AddComponent<DialogueManager>();
        manager.animator = box.AddComponent<Animator>();
        manager.nameText = new GameObject("Name").AddComponent<Text>();
        manager.dialogueText = new GameObject("Sentence").AddComponent<Text>();
        new GameObject("BillyBot").AddComponent<DialogueTrigger>().dialogue = new Dialogue { name = "BillyBot", sentences = new[] { "Hi", "Bye" } };
        // One frame first so that Start has run; Space on the next frame opens the box.
        PlayerLoop.RunFrame();
        Input.Hold(KeyCode.Space);
        PlayerLoop.RunFrame();
        Assert.True(manager.animator.GetBool("IsOpen"));
        Assert.Equal("BillyBot", manager.nameText.text);
        // StartCoroutine runs a routine to its first yield at once, and RunCoroutines resumes it
        // only in a later frame. So the press frame shows H and the next frame shows Hi.
        Assert.Equal("H", manager.dialogueText.text);
        PlayerLoop.RunFrame();
        Assert.Equal("Hi", manager.dialogueText.text);
        // Space again starts over from the first sentence.
        Input.Hold(KeyCode.Space, false);
        PlayerLoop.RunFrame();
        Input.Hold(KeyCode.Space);
        // Space is released for one frame so that the second hold is a fresh press; its two frames
        // show H and then Hi again.
        PlayerLoop.RunFrames(2);
        Assert.Equal("Hi", manager.dialogueText.text);
        // Called between frames, DisplayNextSentence starts the next sentence at once, and the two
        // frames after it are expected to complete Bye.
        manager.DisplayNextSentence();
        PlayerLoop.RunFrames(2);
        Assert.Equal("Bye", manager.dialogueText.text);
        // With no sentence left, the box is expected closed and build index 1 loaded, where
        // NewScene had set 0.
        manager.DisplayNextSentence();
        Assert.False(manager.animator.GetBool("IsOpen"));
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void Job14_PlayFromTheMenu()
    {
        // NewScene left the index at 0, so 1 shows that PlayGame loaded build index 1.
        new GameObject("Play button").AddComponent<Play>().PlayGame();
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void Job15_QuitFromTheMenu()
    {
        // Quit sets quitCalled, after which RunFrame returns without running a frame; the log must
        // also hold the quit line.
        StringWriter log = CaptureLog();
        new GameObject("Quit button").AddComponent<QuitGame>().Quit();
        Assert.True(Application.quitCalled);
        Assert.Contains("The game has quit.", log.ToString());
    }

    [Fact]
    public void Job16_LevelExit()
    {
        // An untagged Crate leaves the index at 0. The player's collider, on an object Level tags
        // Player, loads index 1.
        EbicWin exit = Level.Thing("Exit", "Untagged", new Vector3(9f, 0f, 0f)).AddComponent<EbicWin>();
        exit.SendMessage("OnTriggerEnter2D", Level.Thing("Crate", "Untagged", new Vector3(9f, 0f, 0f)).GetComponent<Collider2D>());
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        exit.SendMessage("OnTriggerEnter2D", Level.Player().GetComponent<Collider2D>());
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void Job17_RobotSounds()
    {
        GameObject player = Level.Player();
        // The clip lengths decide how long isPlaying holds: 1 s for the noises and 0.5 s for the
        // ouch.
        AudioSource source = player.AddComponent<AudioSource>();
        ARERAudio sounds = player.AddComponent<ARERAudio>();
        sounds.robonoises = new AudioClip { length = 1f };
        sounds.ouch = new AudioClip { length = 0.5f };
        sounds.isHurt = player.GetComponent<DroppingItems_IFrames>();
        PlayerLoop.RunFrame();
        // The first frame plays the robot noises at volume 0.05.
        Assert.Equal(new[] { (sounds.robonoises, 0.05f) }, source.played);
        // One ouch for one hit, and the noises start again only once nothing plays.
        player.SendMessage("OnCollisionEnter2D", Touch("Enemy"));
        // In 30 frames, 0.5 s, after the Enemy hit, exactly one ouch at 0.3 is recorded and no new
        // noises.
        PlayerLoop.RunFrames(30);
        Assert.Equal(new[] { (sounds.robonoises, 0.05f), (sounds.ouch, 0.3f) }, source.played);
        // By the end of 71 frames, about 1.18 s, the noises and the ouch have both run their
        // lengths, and the noises are expected to have played a second time.
        PlayerLoop.RunFrames(40);
        Assert.Equal(2, source.played.Count(played => played.clip == sounds.robonoises));
    }

    [Fact]
    public void Job18_BillyBotsLine()
    {
        GameObject billy = new GameObject("BillyBot");
        AudioSource source = billy.AddComponent<AudioSource>();
        BillyBotAudio audio = billy.AddComponent<BillyBotAudio>();
        audio.beans = new AudioClip();
        source.clip = new AudioClip { length = 1f };
        // 0.25 s frames against a 0.5 s timer and a 1 s clip, so the clip lasts four frames.
        audio.audioTimer = 0.5f;
        Time.deltaTime = 0.25f;
        // Two frames pass with no beans line at 0.03, and the third frame plays it once.
        PlayerLoop.RunFrames(2);
        Assert.DoesNotContain((audio.beans, 0.03f), source.played);
        PlayerLoop.RunFrame();
        Assert.Single(source.played, (audio.beans, 0.03f));
        // Three more frames bring a second beans line, six frames in all.
        PlayerLoop.RunFrames(3);
        Assert.Equal(2, source.played.Count(played => played.clip == audio.beans));
        // The source's own clip plays through before it starts again.
        Assert.Equal(2, source.played.Count(played => played.clip == source.clip));
    }

    [Fact]
    public void Job19_McWhizsLines()
    {
        GameObject mcWhiz = new GameObject("McWhiz");
        AudioSource source = mcWhiz.AddComponent<AudioSource>();
        McWhizAudio audio = mcWhiz.AddComponent<McWhizAudio>();
        // Two blank clips with no length. The test checks only that the one extra line played is
        // one of them, because the choice is random.
        audio.yourAudio = new[] { new AudioClip(), new AudioClip() };
        source.clip = new AudioClip { length = 1f };
        audio.audioTimer = 0.5f;
        Time.deltaTime = 0.25f;
        PlayerLoop.RunFrames(2);
        // After two frames, only the source's own clip has played, at full volume.
        Assert.Equal(new[] { (source.clip, 1f) }, source.played);
        PlayerLoop.RunFrame();
        Assert.Contains(Assert.Single(source.played, played => played.clip != source.clip).clip, audio.yourAudio);
    }

    [Fact]
    public void Job20_OrbRemoval()
    {
        GameObject orb = Level.Thing("Orb", "Untagged", new Vector3(1f, 0f, 0f));
        orb.AddComponent<OrbDestroy>();
        Collider2D player = Level.Player().GetComponent<Collider2D>();
        // One stay without E leaves the orb in place.
        orb.SendMessage("OnTriggerStay2D", player);
        Assert.NotNull(Object.FindObjectOfType<OrbDestroy>());
        // E pressed on a frame with no physics step still counts at the next step.
        Input.Hold(KeyCode.E);
        PlayerLoop.RunFrame();
        // EndFrame copied the held E into heldBefore, so GetKeyDown(E) is already false when this
        // second message arrives.
        orb.SendMessage("OnTriggerStay2D", player);
        // Destroy marks the orb and takes it off the scene list, so it tests false and
        // FindObjectOfType no longer finds its component.
        Assert.False(orb);
        Assert.Null(Object.FindObjectOfType<OrbDestroy>());
    }

    [Fact]
    public void Job21_PromptNear()
    {
        GameObject prompt = Level.Thing("Prompt", "Untagged", new Vector3(1f, 0f, 0f));
        Animator animator = prompt.AddComponent<Animator>();
        prompt.AddComponent<TextAnimatorScript>();
        // One frame first so that Start has run before the messages arrive.
        PlayerLoop.RunFrame();
        Collider2D player = Level.Player().GetComponent<Collider2D>();
        // Entering sets isPlayerNear on the Animator, and leaving clears it.
        prompt.SendMessage("OnTriggerEnter2D", player);
        Assert.True(animator.GetBool("isPlayerNear"));
        prompt.SendMessage("OnTriggerExit2D", player);
        Assert.False(animator.GetBool("isPlayerNear"));
    }
}
