/*
 * Drives the game end to end through Host, which renders the screen as text after each command,
 * and checks that text against the card deck held by UIManager. Play calls Host.Start with the
 * shipped stages before running its commands, and later Host.Do calls continue that same run. The
 * tests share static state: the UIManager singleton, EventManager listeners, Time.timeScale, the
 * console writer and the loaded scene. For that reason the assembly attribute makes them run one
 * at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SwipeableView;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job of the game, played through the start's own scenes and commands.
public class JobTests
{
    /// <summary>
    /// Runs the commands in order and returns only the screen after the last one. With no commands
    /// it returns the screen Host.Start produced.
    /// </summary>
    static string Play(params string[] commands)
    {
        var screen = Host.Start(Host.ShippedStages);
        foreach (var command in commands) screen = Host.Do(command);
        return screen;
    }

    /// <summary>
    /// Reads the deck of whatever stage the last Play or Do reached, so it must be read after the
    /// commands, not before.
    /// </summary>
    static List<BasicCardData> Deck => UIManager.Instance.BasicCardData;

    /// <summary>
    /// Redirects Console output to the returned writer and leaves it redirected, so every later
    /// console write in the test lands there.
    /// </summary>
    static StringWriter CaptureLog()
    {
        var log = new StringWriter();
        Console.SetOut(log);
        return log;
    }

    [Fact]
    public void PlayAStage()
    {
        var screen = Play("play");
        var stage = Host.Stages[0];
        // The first stage deals four cards with the culprit last. Each of the first three cards
        // carries a description and an evidence evaluated against the culprit, not against that
        // card's own character.
        Assert.Equal(4, Deck.Count);
        Assert.Equal(new[] { false, false, false, true }, Deck.ConvertAll(card => card.IsCulprit));
        // The culprit's card name is its name and age joined by a comma and a space.
        Assert.Equal(stage.Culprit.Name + ", " + stage.Culprit.Age, Deck[3].Name);
        for (int i = 0; i < 3; i++)
        {
            Assert.NotSame(stage.Culprit, stage.Characters.Innocents[i]);
            Assert.Equal(stage.DescriptionsList[i].GetDescription(stage.Culprit), Deck[i].Description);
            Assert.Equal(stage.EvidencesList[i].GetDescription(stage.Culprit), Deck[i].Evidance);
        }
        Assert.Contains($"card 1/4: {Deck[0].Name}  blood {Deck[0].BloodType}", screen);
        // A stage starts with two misses allowed.
        Assert.Contains("misses left: 2", screen);
    }

    [Fact]
    public void SpareShowsTheNextCardAndWraps()
    {
        var screen = Play("play", "spare");
        Assert.Contains($"card 2/4: {Deck[1].Name}", screen);
        Assert.Contains("audio TempAudio: card_out", screen);
        // Four spares on a four-card deck come back round to card 1.
        screen = Play("play", "spare", "spare", "spare", "spare");
        Assert.Contains($"card 1/4: {Deck[0].Name}", screen);
    }

    [Fact]
    public void KillAnInnocentShowsEvidenceOnce()
    {
        var screen = Play("play", "kill");
        // Killing the innocent first card leaves it on screen, reveals its evidence and takes one
        // miss.
        Assert.Contains($"card 1/4: {Deck[0].Name}", screen);
        Assert.Contains("DEAD. Evidence: " + Deck[0].Evidance, screen);
        Assert.Contains("misses left: 1", screen);
        Assert.Contains("audio TempAudio: stab", screen);
        // Killing an already dead card changes nothing on screen.
        Assert.Equal(screen, Host.Do("kill"));
    }

    [Fact]
    public void DragFollowsAndSwipesPastTheThreshold()
    {
        var screen = Play("play", "drag 100");
        // A drag of 100 to the right shows the kill overlay at 0.50. Positive drags lean toward
        // kill and negative ones toward spare.
        Assert.Contains("overlay: kill 0.50  spare 0.00", screen);
        screen = Host.Do("release");
        Assert.DoesNotContain("overlay", screen);
        // Releasing short of the threshold hides the overlay and snaps the card back to x 0.
        Assert.Equal(0, Object.FindObjectOfType<UISwipeableCardBasic>().cachedRect.localPosition.x);
        Host.Do("drag -150");
        // Dragging -150 and then -100 before releasing swipes left, which spares the card and
        // shows card 2.
        Assert.Contains($"card 2/4: {Deck[1].Name}", Host.Do("drag -100") + Host.Do("release"));
        Host.Do("drag 250");
        // A drag of 250 to the right and a release kill card 2, an innocent, and reveal its
        // evidence.
        Assert.Contains("DEAD. Evidence: " + Deck[1].Evidance, Host.Do("release"));
    }

    [Fact]
    public void KillingTheCulpritWinsAndRunningOutOfMissesLoses()
    {
        // Three spares reach the culprit on card 4, and killing it wins with both misses still
        // left.
        var screen = Play("play", "spare", "spare", "spare", "kill");
        Assert.Contains("WIN screen", screen);
        Assert.Contains($": {Deck[0].Name}", screen);
        Assert.Contains("misses left: 2", screen);
        // Killing innocent cards 1 and 2 uses both misses and ends on the lose screen.
        screen = Play("play", "kill", "spare", "kill");
        Assert.Contains("LOSE screen", screen);
        Assert.Contains("misses left: 0", screen);
        Assert.DoesNotContain("WIN", screen);
    }

    [Fact]
    public void NextStageAfterAWinRetryAfterALoss()
    {
        // After a win, next deals the second stage with five cards and no overlay screen.
        var screen = Play("play", "spare", "spare", "spare", "kill", "next");
        Assert.Contains($"card 1/5: {Deck[0].Name}", screen);
        Assert.DoesNotContain("screen", screen);
        // After a loss, next deals the four-card stage again with the misses back at 2.
        screen = Play("play", "kill", "spare", "kill", "next");
        Assert.Contains("card 1/4", screen);
        Assert.Contains("misses left: 2", screen);
        Assert.DoesNotContain("LOSE", screen);
        // Wins the five-card stage by sparing four cards and killing the fifth, then next deals a
        // four-card stage again.
        Play("play", "spare", "spare", "spare", "kill", "next", "spare", "spare", "spare", "spare", "kill");
        Assert.Contains("card 1/4", Host.Do("next"));
    }

    [Fact]
    public void TutorialOpensWhenRequested()
    {
        Assert.DoesNotContain("TUTORIAL", Play("tutorial off", "play"));
        Assert.Contains("TUTORIAL screen", Play("tutorial on", "play"));
        // Turns the tutorial request back off so later tests that play do not open the tutorial
        // screen.
        Host.Option.ChangeTutorialRequest(false);
    }

    [Fact]
    public void PauseAndResume()
    {
        var screen = Play("play", "pause");
        Assert.Contains("PAUSE screen", screen);
        // Pausing sets timeScale to 0, and resuming sets it back to 1.
        Assert.Equal(0, Time.timeScale);
        screen = Host.Do("resume");
        Assert.DoesNotContain("PAUSE", screen);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void ScenesFadeLoadAndClearListeners()
    {
        int loaded = 0, heard = 0;
        Host.Scenes[Host.Game].OnSceneLoaded.AddListener(() => loaded++);
        // Registers the Probe listener after start and before play. Heard staying at 0 then shows
        // that loading the game scene cleared EventManager listeners.
        Play();
        EventManager.StartListening("Probe", () => heard++);
        var screen = Host.Do("play");
        EventManager.TriggerEvent("Probe");
        Assert.StartsWith("[scn_Game]", screen);
        Assert.DoesNotContain("screen fader", screen);
        // The game scene's OnSceneLoaded fired once, and the screen begins with the scene name in
        // brackets, with no fader left over.
        Assert.Equal(1, loaded);
        Assert.Equal(0, heard);
        Assert.StartsWith("[scn_Menu]", Host.Do("menu"));

        // Host.Set fills the private fields by name, building a SceneData that loads the credits
        // scene additively.
        var additive = Host.Set(ScriptableObject.CreateInstance<SceneData>(), ("m_sceneName", Host.Credits),
            ("m_loadType", LoadSceneMode.Additive), ("m_OnSceneLoaded", new UnityEvent()));
        Object.FindObjectOfType<ButtonManager>().LoadSceneAffterFade(additive);
        // An additive load keeps the menu as the active scene while the credits objects are
        // present.
        Assert.Equal(Host.Menu, SceneManager.GetActiveScene().name);
        Assert.NotNull(Object.FindObjectOfType<ButtonCreditsInteraction>());
    }

    [Fact]
    public void Credits()
    {
        // In credits, spin switches physics on with an angular velocity of 180.
        Assert.Contains("physics on, angular velocity 180", Play("credits", "spin"));
        var log = CaptureLog();
        // Link writes the address it opens to the console, which is captured above.
        Host.Do("link");
        Assert.Contains("https://eltano.itch.io/", log.ToString());
        Assert.StartsWith("[scn_Menu]", Host.Do("back"));
    }

    [Fact]
    public void SoundIsPlayedAndMuted()
    {
        // While muted, the sound line still appears but is marked as muted.
        Assert.Contains("audio TempAudio: card_out, muted", Play("play", "spare", "mute on"));
        // After unmuting, the stab line ends right after the clip name with no muted mark.
        Assert.Contains("audio TempAudio: stab\n", Host.Do("mute off") + Host.Do("kill"));
    }

    [Fact]
    public void QuitEndsTheProgram()
    {
        bool quit = false;
        // Exit has to raise Application.quitting for the flag to flip.
        Application.quitting += () => quit = true;
        Play("exit");
        Assert.True(quit);
    }
}
