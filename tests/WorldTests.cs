/*
 * Tests world scripts that run on timers and triggers: slow motion, audio zones and fades, random
 * playlists, UI fades, a cutscene mover, lights and look-at cameras. Each test builds the scripts,
 * then runs a frame or a span of simulated time. It compares volumes, alphas, positions or active
 * flags with the values their timelines should have reached by then.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WorldTests : EngineTest
{
    private readonly GameObject player;

    public WorldTests()
    {
        player = Player();
    }

    /// <summary>
    /// Clips are mono at 1000 samples per second, so a 2-second clip has 2000 samples and an exact
    /// length.
    /// </summary>
    private static AudioClip Clip(string name, float seconds) => AudioClip.Create(name, (int)(seconds * 1000), 1, 1000, false);

    [Fact]
    public void QSlowsTimeAndEverySoundAndQRestoresThem()
    {
        AudioSource music = Make<AudioSource>("Music");
        AudioSource voice = Make<AudioSource>("Voice");
        voice.pitch = 2f;
        Make<SlowMo>();
        PlayerLoop.Frame();
        // Q halves timeScale and each source's pitch: music goes from 1 to 0.5 and the voice from
        // 2 to 1. A second Q restores each original pitch.
        Input.Press(KeyCode.Q);
        PlayerLoop.Frame();
        Assert.Equal(0.5f, Time.timeScale);
        Assert.Equal(0.5f, music.pitch);
        Assert.Equal(1f, voice.pitch);
        Input.Press(KeyCode.Q);
        PlayerLoop.Frame();
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(2f, voice.pitch);

        // While paused, Q must not replace timeScale 0.
        Wire(Make<PauseMenu>()).PauseGame();
        Input.Press(KeyCode.Q);
        PlayerLoop.Frame();
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void AudioZoneFadesInWhileThePlayerIsInsideAndOutAfter()
    {
        AudioZone zone = Make<AudioZone>();
        zone.audioSource = zone.gameObject.AddComponent<AudioSource>();
        // The zone starts playing at volume 0. A non-player object does not start the fade.
        PlayerLoop.Frame();
        Assert.True(zone.audioSource.isPlaying);
        Assert.Equal(0f, zone.audioSource.volume);
        Enter(zone, new GameObject("Crate"));
        Enter(zone, player);
        // Inside the zone the volume climbs about 0.5 per second, reaching 1 by 2.1 s. It falls at
        // the same rate after OnTriggerExit.
        PlayerLoop.Run(1f);
        Assert.Equal(0.5f, zone.audioSource.volume, 1);
        PlayerLoop.Run(1.1f);
        Assert.Equal(1f, zone.audioSource.volume);
        zone.gameObject.SendMessage("OnTriggerExit", player.GetComponent<Collider>());
        PlayerLoop.Run(1f);
        Assert.Equal(0.5f, zone.audioSource.volume, 1);
        PlayerLoop.Run(1.1f);
        Assert.Equal(0f, zone.audioSource.volume);
    }

    [Fact]
    public void PlaylistsPickClipsAtRandomWithoutRepeatsAndWaitForEachClip()
    {
        InfiniteMusic endless = Make<InfiniteMusic>();
        AudioSource endlessSource = endless.gameObject.AddComponent<AudioSource>();
        endless.audioClips = new List<AudioClip> { Clip("a", 2f), Clip("b", 2f), Clip("c", 2f) };
        SpeakyRando speaky = Make<SpeakyRando>();
        AudioSource speakySource = speaky.gameObject.AddComponent<AudioSource>();
        speaky.audioClips = new List<AudioClip> { Clip("x", 1f), Clip("y", 1f) };
        RandomAudioPlayer random = Make<RandomAudioPlayer>();
        AudioSource randomSource = random.gameObject.AddComponent<AudioSource>();
        random.audioClips = new[] { Clip("r", 1f) };
        AudioRandomizer randomizer = Make<AudioRandomizer>();
        randomizer.audioSources = new[] { Make<AudioSource>("One"), Make<AudioSource>("Two") };
        PlayerLoop.Frame();

        var endlessPlayed = new List<string> { endlessSource.clip.name };
        var speakyPlayed = new List<string>();
        // A clip is recorded only when its name changes, so a repeated clip would lower the count.
        // 28 to 30 changes fit clips that are each waited out.
        for (int i = 0; i < 60 * 60; i++)
        {
            PlayerLoop.Frame();
            if (endlessSource.clip.name != endlessPlayed.Last()) endlessPlayed.Add(endlessSource.clip.name);
            // Speaky entries combine the clip name with randonumber. The number parsed after the
            // one-letter name must lie from 5 to 14.
            if (speakySource.clip != null && speakyPlayed.LastOrDefault() != speakySource.clip.name + speaky.randonumber)
                speakyPlayed.Add(speakySource.clip.name + speaky.randonumber);
        }
        Assert.InRange(endlessPlayed.Count, 28, 30);
        Assert.True(speakyPlayed.Count >= 4);
        Assert.All(speakyPlayed, s => Assert.InRange(int.Parse(s.Substring(1)), 5, 14));
        Assert.True(randomSource.isPlaying && randomSource.clip.name == "r");
        Assert.True(randomizer.audioSources.All(s => s.isPlaying));
        Assert.Empty(PlayerLoop.Errors);

        // A list of one clip plays it again rather than waiting for a different one.
        speaky.audioClips = new List<AudioClip> { Clip("z", 1f) };
        // The run is given 20 seconds of real time on a task, so a loop that waits for a different
        // clip fails the test instead of hanging it.
        Assert.True(System.Threading.Tasks.Task.Run(() => PlayerLoop.Run(40f)).Wait(20000));
        Assert.Equal("z", speakySource.clip.name);
    }

    [Fact]
    public void FadeOutAndPlayOnceAnswerTheirTriggers()
    {
        FadeOutAudio fade = Make<FadeOutAudio>();
        fade.audioSource = Make<AudioSource>();
        fade.audioSource.volume = 0.8f;
        fade.fadeOutDuration = 2f;
        PlayAudio once = Make<PlayAudio>();
        once.sound = Make<AudioSource>();
        PlayerLoop.Frame();
        Enter(fade, player);
        // 0.8 falls to 0.4 halfway through the 2-second fade.
        PlayerLoop.Run(1f);
        Assert.Equal(0.4f, fade.audioSource.volume, 1);
        // Entering again in the middle of the fade does not restart it. The volume still reaches 0
        // and stays there on a third entry.
        Enter(fade, player);
        PlayerLoop.Frame();
        Assert.InRange(fade.audioSource.volume, 0.3f, 0.4f);
        PlayerLoop.Run(2.1f);
        Assert.Equal(0f, fade.audioSource.volume);
        Enter(fade, player);
        PlayerLoop.Run(0.5f);
        Assert.Equal(0f, fade.audioSource.volume);

        // PlayAudio plays on its first entry only.
        Enter(once, player);
        Assert.True(once.sound.isPlaying);
        once.sound.Stop();
        Enter(once, player);
        Assert.False(once.sound.isPlaying);
    }

    [Fact]
    public void FadeTimerClearsItsImageInThreeSecondsEvenWhilePaused()
    {
        RawImage image = Make<RawImage>();
        image.gameObject.AddComponent<FadeTimer>();
        PlayerLoop.Frame();
        // The clock is stopped, yet the alpha still falls from 1 to 0 over three seconds of
        // running, 0.5 at 1.5 s.
        Time.timeScale = 0f;
        PlayerLoop.Run(1.5f);
        Assert.Equal(0.5f, image.canvasRenderer.GetAlpha(), 1);
        PlayerLoop.Run(1.6f);
        Assert.Equal(0f, image.canvasRenderer.GetAlpha());
        Assert.Empty(PlayerLoop.Errors);
    }

    [Fact]
    public void CutsceneTriggerCarriesItsObjectAlongTheCurveAndTakesThePlayersControls()
    {
        CutsceneTrigger trigger = Wire(Make<CutsceneTrigger>());
        trigger.curve = AnimationCurve.Linear(0f, 0f, 1f, 1f);
        trigger.duration = 2f;
        trigger.targetObject.transform.position = new Vector3(0f, 0f, 10f);
        trigger.Player = player;
        player.AddComponent<FirstPersonAIO>();
        Wire(player.AddComponent<PlayerMovement>());
        // A non-player object does not start the cutscene.
        Enter(trigger, new GameObject("Crate"));
        PlayerLoop.Run(1f);
        Assert.Equal(0f, trigger.objectToMove.transform.position.z);

        Enter(trigger, player);
        // The player's entry disables both movement scripts. On the linear 2-second curve the
        // object is at z = 5 after 1 s and at z = 10 by 2.1 s.
        Assert.False(player.GetComponent<FirstPersonAIO>().enabled || player.GetComponent<PlayerMovement>().enabled);
        PlayerLoop.Run(1f);
        Assert.Equal(5f, trigger.objectToMove.transform.position.z, 0);
        PlayerLoop.Run(1.1f);
        Assert.Equal(10f, trigger.objectToMove.transform.position.z);
    }

    [Fact]
    public void LightsBlinkAndFlickerOnTheirTimers()
    {
        BlinkLight blink = Wire(Make<BlinkLight>());
        LightFlicker flicker = Wire(Make<LightFlicker>());
        Light lamp = Make<Light>("Lamp");
        lamp.gameObject.AddComponent<WFX_LightFlicker>();
        WalkieFlicker walkie = Wire(Make<WalkieFlicker>());
        walkie.screen.SetActive(false);
        PlayerLoop.Frame();
        // The lamp starts off and is on within 0.06 s. LightFlicker starts with light1 on and a
        // wait from 0.1 to 1.
        Assert.False(lamp.enabled);
        Assert.True(flicker.light1.activeSelf && !flicker.light2.activeSelf);
        Assert.InRange(flicker.FlickerWait, 0.1f, 1f);
        PlayerLoop.Run(0.06f);
        Assert.True(lamp.enabled);

        // The blink light is off after about 1 s and back on after about 2 s. The walkie screen is
        // active again by about 3.1 s.
        PlayerLoop.Run(1f);
        Assert.True(blink.offlight.activeSelf && !blink.onlight.activeSelf);
        PlayerLoop.Run(1f);
        Assert.True(blink.onlight.activeSelf && !blink.offlight.activeSelf);
        PlayerLoop.Run(1.1f);
        Assert.True(walkie.screen.activeSelf);
    }

    [Fact]
    public void FadesFollowTheirTimelines()
    {
        CanvasGroup Group() => Make<CanvasGroup>();
        var fades = new MonoBehaviour[] { Make<FadeScript>(), Make<FadeScript2>(), Make<FadeScript3>(), Make<IntroFade>(), Make<LevelThreeBlack>() };
        // myUIGroup is private and is set by name. The third group starts at 0 and is expected at
        // 1.
        CanvasGroup[] groups = fades.Select(f => { CanvasGroup g = Group(); Set(f, "myUIGroup", g); return g; }).ToArray();
        groups[2].alpha = 0f;
        PlayerLoop.Run(1.5f);
        // At 1.5 s the five groups read 1, 0, 1, 1 and 0.5, and at 3.5 s they read 0, 0, 1, 0 and
        // 0. The first group then returns to 0.5 at 5.5 s and to 0 at 7.5 s. The fourth group
        // reads 0.5 at 7.5 s and 0 at 11.1 s.
        Assert.Equal(new[] { 1f, 0f, 1f, 1f, 0.5f }, groups.Select(g => (float)System.Math.Round(g.alpha, 1)));
        PlayerLoop.Run(2f);
        Assert.Equal(new[] { 0f, 0f, 1f, 0f, 0f }, groups.Select(g => (float)System.Math.Round(g.alpha, 1)));
        PlayerLoop.Run(2f);
        Assert.Equal(0.5f, groups[0].alpha, 1);
        PlayerLoop.Run(2f);
        Assert.Equal(0f, groups[0].alpha);
        Assert.Equal(0.5f, groups[3].alpha, 1);
        PlayerLoop.Run(3.6f);
        Assert.Equal(0f, groups[3].alpha);
    }

    [Fact]
    public void CamerasTurnTowardTheirTargets()
    {
        var target = new GameObject("Target").transform;
        target.position = new Vector3(10f, 10f, 0f);
        var looks = new MonoBehaviour[] { Make<LookAtPlayer>(), Make<LookX>(), Make<LookY>() };
        Transform[] cams = looks.Select(l =>
        {
            Transform cam = new GameObject("Camera").transform;
            Set(l, "mainCamera", cam);
            Set(l, "lookAtTarget", target);
            Set(l, "sSpeed", 5f);
            return cam;
        }).ToArray();
        // The target is at (10, 10, 0). LookAtPlayer faces along (1, 1, 0) normalized, LookX faces
        // along x and LookY faces up. The vectors are compared as formatted strings so that tiny
        // float differences are ignored.
        PlayerLoop.Run(3f);
        Assert.Equal(new Vector3(1f, 1f, 0f).normalized.ToString(), cams[0].forward.ToString());
        Assert.Equal(Vector3.right.ToString(), cams[1].forward.ToString());
        Assert.Equal(Vector3.up.ToString(), cams[2].forward.ToString());
    }
}
