/*
 * Drives whole story, troll and domino levels through the base class's fresh-start helpers and
 * checks the flow a player sees. That flow covers the choice opening, the key counter, Play
 * needing a pick, the result panel with combo and coins, practice results, and which scene Next,
 * Replay and skip-ahead load. Results are read from saved prefs, static Uimanager fields and the
 * active scene name. These can be trusted per test because the base constructor gives every test a
 * new prefs file, a reset host, an empty story list and combo 0.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelFlowTests : Game {
    [Fact]
    public void TheChoiceOpensAndTheKeysCountDownOnce() {
        // Six seconds into Story31 the choice is open and the key label, child 2 of the key
        // object, reads +10. Four more seconds bring it to +7.
        var (ui, _, choices) = Story31();
        Assert.True(ui.isChoose);
        Assert.Equal("+10", TextOf(ui.key.transform.GetChild(2).gameObject));
        Assert.NotNull(GameObject.Find("Dieth(Clone)"));
        Host.Run(4);
        Assert.Equal("+7", TextOf(ui.key.transform.GetChild(2).gameObject));
        // Instantiating a second sound prefab and stepping once must keep the existing
        // SoundManager.instance rather than replace it.
        var sound = SoundManager.instance;
        Object.Instantiate(ui.sound);
        Host.Step();
        Assert.Same(sound, SoundManager.instance);
        Assert.Equal(1, Program.Main(new[] { "3" }));

        // Host.Reset clears the scene and clock, so troll level 4 is timed from zero: after
        // Level's one step and 5.2 seconds its label reads +9.
        Host.Reset();
        ui = Level(Mod.troll, 4);
        Host.Run(5.2f);
        Assert.Equal("+9", TextOf(ui.key.transform.GetChild(2).gameObject));
    }

    [Fact]
    public void PlayNeedsAChoiceThenStartsTheScenario() {
        var (ui, story, choices) = Story31();
        // With nothing chosen, Play shows the notSeleted warning, which is gone 2.1 seconds later.
        // The scenario has not begun, since wood2 still has no Rigidbody2D.
        ui.OnClickStart();
        Assert.True(ui.notSeleted.activeSelf);
        Host.Run(2.1f);
        Assert.False(ui.notSeleted.activeSelf);
        Assert.Null(story.wood2.GetComponent<Rigidbody2D>());

        // Choosing the second enemy lights that choice's marker (child 1 of its first child) and
        // not the other's. It also shows Play and records the enemy as chosedObject.
        choices[1].OnMouseChoose();
        Assert.True(choices[1].transform.GetChild(0).GetChild(1).gameObject.activeSelf);
        Assert.False(choices[0].transform.GetChild(0).GetChild(1).gameObject.activeSelf);
        Assert.True(ui.playBtn.activeSelf);
        Assert.Equal(story.enamy2.gameObject, ui.chosedObject);
        // With a pick made, Play hides its button, and within 2.1 seconds wood2 gains a
        // Rigidbody2D, which is how the start of the scenario is observed.
        ui.OnClickStart();
        Assert.False(ui.playBtn.activeSelf);
        Host.Run(2.1f);
        Assert.NotNull(story.wood2.GetComponent<Rigidbody2D>());
    }

    [Fact]
    public void RightGuessRaisesTheComboAndTheKeysReachTheCoins() {
        var (ui, story, choices) = Story31();
        // In Story31 the first enemy dies, so picking it is a right guess. Result child 0 shows,
        // combo goes 0 to 1, the story max combo saves 1, and COIN goes 0 to 10, as the coin label
        // shows.
        Play(ui, choices[0]);
        Assert.Equal(story.enamy1.gameObject, ui.dieObject);
        Assert.Contains("die", story.enamy1.amin.triggers);
        Assert.True(ui.panelResult.transform.GetChild(0).gameObject.activeSelf);
        Assert.Equal(1, Uimanager.combo);
        Assert.Equal(1, PlayerPrefs.GetInt("MAX_COMBO_STORY"));
        Assert.Equal(10, PlayerPrefs.GetInt("COIN"));
        Assert.Equal("10", TextOf(ui.txtCoins.transform.GetChild(2).gameObject));
    }

    [Fact]
    public void WrongGuessCostsFiveCoinsNeverBelowZeroAndEndsTheCombo() {
        // Starting from combo 3 and 3 coins, a wrong guess shows result child 1 and resets combo
        // to 0. COIN ends at 0, not 3 − 5 = −2.
        Uimanager.combo = 3;
        PlayerPrefs.SetInt("COIN", 3);
        var (ui, _, choices) = Story31();
        Play(ui, choices[1]);
        Assert.True(ui.panelResult.transform.GetChild(1).gameObject.activeSelf);
        Assert.Equal(0, Uimanager.combo);
        Assert.Equal(0, PlayerPrefs.GetInt("COIN"));
    }

    [Fact]
    public void PracticeShowsPerfectOrFailed() {
        // Each case resets the host first. With practice on, a right pick shows Perfect ! and a
        // wrong one Failed !, and combo stays 0 either way.
        foreach (var (pick, shown) in new[] { (0, "Perfect !"), (1, "Failed !") }) {
            Host.Reset();
            var (ui, _, choices) = Story31();
            Managerlv.instance.isPractice = true;
            Play(ui, choices[pick]);
            Assert.Equal(shown, TextOf(ui.panelResult.transform.GetChild(2).GetChild(0).gameObject));
            Assert.Equal(0, Uimanager.combo);
        }
    }

    [Fact]
    public void NextLevelFollowsTheFirstTimeOrderThenTheLevelsLeft() {
        // With IS_NEW set, level 33 puts the first-time order 14, 17, 13 at the front of lvStory
        // and saves 14 under _STORY1, so Next loads StoryLv14. One step later the old Canvas is
        // gone but a SoundManager remains.
        PlayerPrefs.SetInt("IS_NEW", 1);
        var ui = Level(Mod.story, 33);
        Assert.Equal(new[] { 14, 17, 13 }, Uimanager.lvStory.Take(3));
        Assert.Equal(14, PlayerPrefs.GetInt("_STORY1"));
        ui.OnNext();
        Assert.Equal("StoryLv14", SceneManager.GetActiveScene().name);
        Host.Step();
        Assert.Null(GameObject.Find("Canvas"));
        Assert.True(SoundManager.instance);

        // Without IS_NEW, level 14 leaves itself out of lvStory. Replay loads a level from that
        // list, and ReplayPratice reloads the level just played.
        PlayerPrefs.SetInt("IS_NEW", 0);
        ui = Level(Mod.story, 14);
        Assert.DoesNotContain(14, Uimanager.lvStory);
        ui.OnReplay();
        int next = int.Parse(SceneManager.GetActiveScene().name.Substring("StoryLv".Length));
        Assert.Contains(next, Uimanager.lvStory);
        ui.ReplayPratice();
        Assert.Equal("StoryLv14", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ReplayInTrollModePicksAnotherTrollLevel() {
        var ui = Level(Mod.troll, 4);
        // Fifty replays check every load, not a single draw: each must be a troll scene other than
        // TrollLv4.
        for (int i = 0; i < 50; i++) {
            ui.OnReplay();
            Assert.StartsWith("TrollLv", SceneManager.GetActiveScene().name);
            Assert.NotEqual("TrollLv4", SceneManager.GetActiveScene().name);
        }
    }

    [Fact]
    public void SkipAheadCostsFiveCoinsOrOpensTheShop() {
        // With 0 coins, skipping ahead opens the shop and stays on Level7. With 6 coins it costs
        // 5, leaving 1, and loads a different Level scene.
        var ui = Level(Mod.domino, 7);
        ui.OnNeckLevel();
        Assert.True(ui.shop.activeSelf);
        Assert.Equal("Level7", SceneManager.GetActiveScene().name);
        PlayerPrefs.SetInt("COIN", 6);
        ui.OnNeckLevel();
        Assert.Equal(1, PlayerPrefs.GetInt("COIN"));
        Assert.StartsWith("Level", SceneManager.GetActiveScene().name);
        Assert.NotEqual("Level7", SceneManager.GetActiveScene().name);
    }
}
