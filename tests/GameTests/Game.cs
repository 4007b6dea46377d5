using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game afresh: an empty scene, a new save file, the clock at 0.</summary>
public abstract class Game {
    /// <summary>
    /// Each test gets its own save file, so coins, combos and timers never carry over. Tests run
    /// one at a time because this setting is process-wide.
    /// </summary>
    protected Game() {
        Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt"));
        Host.Reset();
        // These statics survive Host.Reset, so they are cleared by hand.
        Uimanager.lvStory.Clear();
        Uimanager.combo = 0;
    }
    protected static string TextOf(GameObject go) { return go.GetComponent<Text>().text; }

    /// <summary>Story level 31 as its scene holds it, run until the choice opens.</summary>
    protected static (Uimanager ui, Story31 story, ChooseEnamy[] choices) Story31(Action<Uimanager> scene = null) {
        var ui = LevelScene.Common(Mod.story, 31);
        var story = Program.Story31Scene();
        var choices = new[] { LevelScene.Choice(story.enamy1), LevelScene.Choice(story.enamy2) };
        scene?.Invoke(ui);
        Host.EndLoad();
        Host.Run(6);
        return (ui, story, choices);
    }
    /// <summary>A level's common objects, awake and started.</summary>
    protected static Uimanager Level(Mod mode, int level) {
        var ui = LevelScene.Common(mode, level);
        Host.EndLoad();
        Host.Step();
        return ui;
    }
    /// <summary>Chooses, presses Play and runs the level to its result.</summary>
    protected static void Play(Uimanager ui, ChooseEnamy choice) {
        choice.OnMouseChoose();
        ui.OnClickStart();
        Host.Run(20);
        // Any error logged during the run fails the test.
        Assert.Empty(Host.errors);
    }
}
