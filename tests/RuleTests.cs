/*
 * Checks the rules directly rather than through commands: the conditions, descriptions, win and
 * loss logic, events and audio. The static constructor starts Host once so that stage 0's
 * characters and clues exist. Suspect finds characters by name in stage 0's list, and Condition
 * creates a condition asset that the test fills in before use.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The rules that the jobs rest on.
public class RuleTests
{
    /// <summary>
    /// Runs once, before the first test in this class, so every test sees the stages loaded.
    /// </summary>
    static RuleTests()
    {
        Host.Start(Host.ShippedStages);
    }

    /// <summary>
    /// Returns null when no character has the name, because List.Find returns the default value.
    /// </summary>
    static CardCharacter Suspect(string name)
    {
        return Host.Stages[0].Characters.List.Find(c => c.Name == name);
    }

    static T Condition<T>(Action<T> fill) where T : Conditions
    {
        var condition = ScriptableObject.CreateInstance<T>();
        fill(condition);
        return condition;
    }

    [Fact]
    public void ConditionsTestTheCulprit()
    {
        CardCharacter ada = Suspect("Ada Marsh"), bruno = Suspect("Bruno Kell");
        // Age 34 matches both Ada and Bruno, while 35 fails for Ada.
        var age = Condition<ConditionVerifyAge>(c => c.Age = 34);
        Assert.True(age.GetConditions(ada));
        Assert.True(age.GetConditions(bruno));
        age.Age = 35;
        Assert.False(age.GetConditions(ada));

        var blood = Condition<ConditionVerifyBloodType>(c => c.BloodType = 'A');
        Assert.True(blood.GetConditions(ada));
        Assert.False(blood.GetConditions(bruno));
        // Blood type and gender compare case-sensitively: the lowercase letter fails where the
        // uppercase one matched.
        blood.BloodType = 'a';
        Assert.False(blood.GetConditions(ada));

        var gender = Condition<ConditionVerifyGender>(c => c.Gender = 'F');
        Assert.True(gender.GetConditions(ada));
        Assert.False(gender.GetConditions(bruno));
        gender.Gender = 'f';
        Assert.False(gender.GetConditions(ada));

        var aspect = Condition<ConditionVerifyAspect>(c => c.aspects = new PhysicalAspects { Hat = true, Beard = true });
        Assert.True(aspect.GetConditions(bruno));
        Assert.False(aspect.GetConditions(ada));
        // An aspect set with nothing marked matches no one, not even Bruno, who has a hat and a
        // beard.
        aspect.aspects = new PhysicalAspects();
        Assert.False(aspect.GetConditions(bruno));
        // The base Conditions type returns false, even for a null character.
        Assert.False(ScriptableObject.CreateInstance<Conditions>().GetConditions(null));
    }

    [Fact]
    public void DescriptionFallsBackToAltText()
    {
        var ada = Suspect("Ada Marsh");
        var clue = Host.Stages[0].DescriptionsList[1];
        // The clue picks its text by testing its condition on the character passed in.
        Assert.Equal("I heard a woman's voice in the hall.", clue.GetDescription(ada));
        Assert.Equal("I heard a man's voice in the hall.", clue.GetDescription(Suspect("Bruno Kell")));
        var log = new StringWriter();
        Console.SetOut(log);
        // A null culprit logs a message and falls back to the alt text.
        Assert.Equal("I heard nothing.", clue.GetDescription(null));
        Assert.Contains("Culprit is null", log.ToString());
        // A Description with no condition logs a message and returns its alt text.
        var empty = Host.Set(ScriptableObject.CreateInstance<Description>(), ("m_altText", "alt"));
        Assert.Equal("alt", empty.GetDescription(ada));
        Assert.Contains("Condition is null", log.ToString());
    }

    [Fact]
    public void GameModeWinsWhenTheCulpritFallsOnTheLastMiss()
    {
        var mode = ScriptableObject.CreateInstance<GameModeTinder>();
        mode.Enable();
        // The NextStage event hands the mode a stage that allows one miss, which sets up its
        // counters.
        EventManager.TriggerEvent(Globals.Event.NextStage, Host.Set(ScriptableObject.CreateInstance<Stage>(), ("NumbersOfMiss", 1)));
        Assert.Equal(GameModeCondiction.Idle, mode.CheckCondiction());
        // Killing an innocent spends the only miss, so the mode reports GameOver.
        EventManager.TriggerEvent(Globals.Event.CardKilled, false);
        Assert.Equal(GameModeCondiction.GameOver, mode.CheckCondiction());
        // A culprit kill reports GameWin even though the misses have already run out.
        EventManager.TriggerEvent(Globals.Event.CardKilled, true);
        Assert.Equal(GameModeCondiction.GameWin, mode.CheckCondiction());
        mode.Disable();
    }

    [Fact]
    public void EventManagerCallsOnlyItsListeners()
    {
        // Clean drops any listeners left by other tests before counting.
        EventManager.Clean();
        int plain = 0;
        bool? argument = null;
        Action listener = () => plain++;
        EventManager.StartListening("Plain", listener);
        EventManager.StartListening<bool>("Typed", value => argument = value);
        EventManager.TriggerEvent("Plain");
        EventManager.TriggerEvent("Typed", true);
        // Triggering a name with no listeners does nothing and does not throw.
        EventManager.TriggerEvent("Nobody");
        Assert.Equal(1, plain);
        Assert.True(argument);
        EventManager.StopListening("Plain", listener);
        EventManager.TriggerEvent("Plain");
        // Clean also removes typed listeners, so false never reaches the argument.
        EventManager.Clean();
        EventManager.TriggerEvent("Typed", false);
        Assert.Equal(1, plain);
        Assert.True(argument);
    }

    [Fact]
    public void AudioManagerKeepsOneSourcePerId()
    {
        var audio = AudioManager.Instance;
        // Starts from an empty source list so that Assert.Single counts only this test's source.
        audio.ResetAudioList();
        AudioClip first = new AudioClip { name = "first" }, second = new AudioClip { name = "second" };
        audio.PlayAudio("id", first);
        // A second clip under the same id reuses the existing source and replaces its clip.
        audio.PlayAudio("id", second);
        var source = Assert.Single(audio.activeAudioSources).Value;
        Assert.Same(second, source.clip);
        Assert.True(source.isPlaying);
        // Stopping an unknown id leaves other sources playing.
        audio.StopAudio("unknown");
        Assert.True(source.isPlaying);
        audio.StopAudio("id");
        Assert.False(source.isPlaying);
    }
}
