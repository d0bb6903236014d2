/*
 * Runs scene behaviours frame by frame through Engine.Frame: the low-health flash, the timed
 * explosion parts, and the ground material chosen by level. No test here starts a game; each one
 * builds its objects by hand. A test that changes the level or game state sets it back at the end.
 */
using UnityEngine;
using Xunit;

public class SceneTests
{
    [Fact]
    public void DeathFlashPulsesOnlyWhileTheGameRunsOnLowHealth()
    {
        GameObject flash = new GameObject("DeathFlash");
        DeathFlash deathFlash = flash.AddComponent<DeathFlash>();
        deathFlash.deadthSprite = flash.AddComponent<UISprite>();
        UIManager.gameState = UIManager.GameState.run;
        PlayerManager.playerHP = 10;
        var alphas = new List<float>();
        for (int frame = 0; frame < 10; frame++)
        {
            // Worked out from Time.time before the frame advances. At t = 0.5, PingPong(1.5, 1)
            // gives 0.5.
            float expected = Mathf.PingPong(Time.time * 3, 1);
            Engine.Frame(0.05f);
            Assert.Equal(expected, deathFlash.deadthSprite.alpha);
            alphas.Add(expected);
        }
        // More than five distinct alphas in ten frames shows the flash pulses rather than holding
        // one value.
        Assert.True(alphas.Distinct().Count() > 5);

        // Each case runs a frame at HP 10 first, so the 0 that follows comes from the change of
        // HP. HP 20 counts as healthy, and HP 0 as dead.
        foreach (float hp in new[] { 20f, 0f })
        {
            PlayerManager.playerHP = 10;
            Engine.Frame(0.05f);
            PlayerManager.playerHP = hp;
            Engine.Frame(0.05f);
            Assert.Equal(0, deathFlash.deadthSprite.alpha);
        }
        PlayerManager.playerHP = 10;
        Engine.Frame(0.05f);
        // A game over stops the flash even at low health.
        UIManager.gameState = UIManager.GameState.GameOver;
        Engine.Frame(0.05f);
        Assert.Equal(0, deathFlash.deadthSprite.alpha);
        UIManager.gameState = UIManager.GameState.run;
    }

    [Fact]
    public void ExplosionShowsEachPartAfterItsDelayAndRemovesItself()
    {
        GameObject flare = new GameObject("Flare");
        flare.AddComponent<ParticleEmitter>().maxEnergy = 1;
        GameObject smoke = new GameObject("Smoke");
        smoke.AddComponent<ParticleEmitter>().maxEnergy = 0.2f;
        GameObject explosion = new GameObject("Explosion");
        explosion.transform.position = new Vector3(1, 0, 0);
        // The explosion is made inactive so that its Awake and OnEnable wait until the clip and
        // parts are set, when it is turned on again.
        explosion.SetActive(false);
        ExploControl control = explosion.AddComponent<ExploControl>();
        control.exploClip = new AudioClip { name = "boom" };
        control.ambientEmitters = new[]
        {
            new ExplosionPart { gameObject = flare, delay = 0.6f, yOffset = 2 },
            new ExplosionPart { gameObject = smoke, delay = 1.1f },
        };
        explosion.SetActive(true);

        StringWriter log = new StringWriter();
        TextWriter console = Console.Out;
        // Captures the console to catch the line the audio player logs.
        Console.SetOut(log);
        Engine.Frame(0.25f);
        Console.SetOut(console);
        Assert.Contains("plays boom", log.ToString());

        //the start was at 0 s; the frames at 0.25 s and 0.5 s come before the flare's delay, the one at 0.75 s after it
        Engine.Frame(0.25f);
        Engine.Frame(0.25f);
        Assert.DoesNotContain(Engine.objects, o => o.name == "Flare(Clone)");
        Engine.Frame(0.25f);
        GameObject part = Assert.Single(Engine.objects, o => o.name == "Flare(Clone)");
        // The clip sits at the explosion's x of 1, raised by the flare's yOffset of 2.
        Assert.Equal(1, part.transform.position.x);
        Assert.Equal(2, part.transform.position.y);

        //the longest part ends at 0.6 + 1 s, so the explosion goes at 2.1 s: still there at the frame at 2 s, gone at 2.25 s
        for (int frame = 0; frame < 5; frame++)
        {
            Engine.Frame(0.25f);
        }
        Assert.True(explosion);
        Engine.Frame(0.25f);
        // A destroyed object tests false and is taken out of Engine.objects.
        Assert.False(explosion);
        Assert.DoesNotContain(explosion, Engine.objects);
    }

    [Fact]
    public void GroundCyclesThroughFourMaterials()
    {
        // At level 6 the ground is expected to show mats[1].
        GameLevel.current_level_id = 6;
        GameObject ground = new GameObject("Ground");
        // The object stays off while its parts are added, so Ground wakes with mats already set.
        ground.SetActive(false);
        ground.AddComponent<Renderer>();
        Material[] mats = { new Material(), new Material(), new Material(), new Material() };
        ground.AddComponent<Ground>().mats = mats;
        ground.SetActive(true);
        Engine.Frame();
        Assert.Same(mats[1], ground.GetComponent<Renderer>().material);
        GameLevel.current_level_id = 1;
    }
}
