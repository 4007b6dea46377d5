/*
 * Builds single levels by hand from LevelScene pieces, a level's own manager component and its
 * props, then runs them on the Host clock. It checks what each level script does after the pick:
 * story 56's train, story 42's ropes, the domino cranes, troll 9's gun and bullets, story 19's
 * props and troll 5's ball, plus the FPS and screenshot helpers. Choose is the shared start: it
 * ends loading, waits six seconds for the choice to open, then picks and presses Play. Any object
 * a level script needs must therefore exist before Choose is called. Contacts are delivered
 * directly with Host.Trigger and Host.Collide.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Game {
    /// <summary>
    /// Loading must end before the clock runs so the level's objects wake up. Six seconds matches
    /// the wait Story31 uses before the choice opens.
    /// </summary>
    static void Choose(Uimanager ui, ChooseEnamy choice) {
        Host.EndLoad();
        Host.Run(6);
        choice.OnMouseChoose();
        ui.OnClickStart();
    }

    [Fact]
    public void TrainStoryShowsTheScaredIconPlaysTheTrainAndKillsTheOneBelow() {
        // Story56 gets one character above and one below, plus a train with a front child placed
        // at x = 100.
        var ui = LevelScene.Common(Mod.story, 56);
        var story = new GameObject("Story56").AddComponent<Story56>();
        story.playerUp = LevelScene.Character("up", 0);
        story.playerDown = LevelScene.Character("down", 0);
        story.traind = new GameObject("train");
        LevelScene.Child(story.traind, "front");
        story.traind.transform.position = new Vector3(100, 0, 0);
        Choose(ui, LevelScene.Choice(story.playerDown));
        // 10.3 s after the pick, the lower character shows the het image, not cuoi, and is still
        // alive. Two seconds later image 0 shows, the train and hit sounds are playing, and the
        // lower character has died with a run trigger.
        Host.Run(10.3f);
        var images = story.playerDown.icon.transform.GetChild(0);
        Assert.True(images.Find("het").gameObject.activeSelf);
        Assert.False(images.Find("cuoi").gameObject.activeSelf);
        Assert.Null(ui.dieObject);
        Host.Run(2);
        Assert.True(images.Find("0").gameObject.activeSelf);
        Assert.True(SoundManager.instance.train.isPlaying && SoundManager.instance.hitFight.isPlaying);
        Assert.Equal(story.playerDown.gameObject, ui.dieObject);
        Assert.Contains("run", story.playerDown.amin.triggers);
    }

    [Fact]
    public void RopeStoryCutsBothRopes() {
        var ui = LevelScene.Common(Mod.story, 42);
        var story = new GameObject("Story42").AddComponent<Story42>();
        story.playerRope = LevelScene.Character("hanging 1", -1).gameObject;
        story.playerRope1 = LevelScene.Character("hanging 2", 1);
        // Two ropes, each with one HingeJoint2D link. The loop fills rop1 on the first pass and
        // rop2 on the second.
        foreach (var name in new[] { "rope 1", "rope 2" }) {
            var rope = new GameObject(name).AddComponent<Rope>();
            rope.ropeSwing.Add(LevelScene.Child(rope.gameObject, "link").AddComponent<HingeJoint2D>());
            if (story.rop1 == null) story.rop1 = rope; else story.rop2 = rope;
        }
        // Picking the second hanging character must disable both ropes' links and leave its drag
        // parameter false.
        Choose(ui, LevelScene.Choice(story.playerRope1));
        Assert.False(story.rop1.ropeSwing[0].enabled || story.rop2.ropeSwing[0].enabled);
        Assert.False((bool)story.playerRope1.amin.parameters["drag"]);
    }

    [Fact]
    public void DominoLevelsDropTheBallFromTheCraneOrEveryTaggedCrane() {
        // Level 1 has one crane carrying a Cranes component. Level 13 has two cranes tagged crane
        // with no Cranes component. In both cases every crane's Animator must receive nha after
        // the pick.
        var ui = LevelScene.Common(Mod.domino, 1);
        var crane = new GameObject("crane");
        crane.AddComponent<Animator>();
        crane.AddComponent<Cranes>();
        new GameObject("DominoLevelManager").AddComponent<DominoLevelManager>();
        Choose(ui, LevelScene.Choice(LevelScene.Character("domino man", 0)));
        Assert.Contains("nha", crane.GetComponent<Animator>().triggers);

        Host.Reset();
        ui = LevelScene.Common(Mod.domino, 13);
        var cranes = new[] { new GameObject("crane 1"), new GameObject("crane 2") };
        foreach (var c in cranes) { c.tag = "crane"; c.AddComponent<Animator>(); }
        new GameObject("DominoLevelManager").AddComponent<DominoLevelManager>();
        Choose(ui, LevelScene.Choice(LevelScene.Character("domino man", 0)));
        Assert.All(cranes, c => Assert.Contains("nha", c.GetComponent<Animator>().triggers));
    }

    /// <summary>
    /// The explosion prefab is tagged with the given name so a test can count explosions by tag.
    /// The trigger collider lets Host.Trigger reach the Bullet component.
    /// </summary>
    static GameObject Bullet(string explosion) {
        var bullet = Host.Prefab("bullet");
        bullet.AddComponent<Rigidbody2D>();
        bullet.AddComponent<CircleCollider2D>().isTrigger = true;
        bullet.AddComponent<Bullet>().bullet = Host.Prefab(explosion);
        bullet.GetComponent<Bullet>().bullet.tag = explosion;
        return bullet;
    }

    [Fact]
    public void TrollLevel9ShootsTheHangingManAndTheResultFollows() {
        // Troll level 9 under script 1. The gun man's GetGun fires from the gun's own transform,
        // and its bullet explodes as boom.
        var ui = LevelScene.Common(Mod.troll, 9, 1);
        var troll = new GameObject("ManagerTroll9").AddComponent<ManagerTroll9>();
        var hanging = LevelScene.Character("hanging", 4);
        troll.playerRope = hanging.gameObject;
        var gunMan = new GameObject("gun man");
        gunMan.AddComponent<Enamy>().amin = LevelScene.Child(gunMan, "model").AddComponent<Animator>();
        var gun = gunMan.AddComponent<GetGun>();
        gun.gun = LevelScene.Child(gunMan, "gun");
        gun.postBullet = gun.gun.transform;
        gun.bullet = Bullet("boom");
        troll.playerGun = gunMan;
        Choose(ui, LevelScene.Choice(hanging));
        // 1.1 s after the pick a bullet clone moves at (20, 0). Hitting the hanging man with it
        // kills him and removes the bullet. As a right guess it also raises combo and the troll
        // max combo to 1.
        Host.Run(1.1f);
        var shot = GameObject.Find("bullet(Clone)");
        Assert.Equal(new Vector2(20, 0), shot.GetComponent<Rigidbody2D>().velocity);
        Host.Trigger(shot, hanging.gameObject);
        Host.Run(10);
        Assert.Equal(hanging.gameObject, ui.dieObject);
        Assert.Null(GameObject.Find("bullet(Clone)"));
        Assert.Equal(1, Uimanager.combo);
        Assert.Equal(1, PlayerPrefs.GetInt("MAX_COMBO_TROLL"));
    }

    [Fact]
    public void BulletsKillWhomTheyHitAndStopAtWalls() {
        LevelScene.Common(Mod.troll, 9);
        Host.EndLoad();
        var wall = new GameObject("wall") { tag = "wall" };
        wall.AddComponent<BoxCollider2D>();
        var man = LevelScene.Character("man", 0);
        // Each bullet is spawned, triggered against its target and checked one step later. It must
        // be destroyed, and exactly one explosion with that target's tag must exist. The man also
        // gets die and shows his child 2.
        foreach (var target in new[] { wall, man.gameObject }) {
            var shot = Object.Instantiate(Bullet("boom " + target.name));
            Host.Step();
            Host.Trigger(shot, target);
            Host.Step();
            Assert.False(shot);
            Assert.Single(GameObject.FindGameObjectsWithTag("boom " + target.name));
        }
        Assert.Contains("die", man.amin.triggers);
        Assert.True(man.transform.GetChild(2).gameObject.activeSelf);

        // An explosion left in the scene must be gone after loading Main, checked by its tag.
        Object.Instantiate(Bullet("boom"));
        Host.Step();
        SceneManager.LoadScene("Main");
        Host.Step();
        Assert.Empty(GameObject.FindGameObjectsWithTag("boom"));
    }

    [Fact]
    public void Story19CarriesTheBoysOnThePropsInTheirDepth() {
        // Story19 with three boys. Check 8 is tested with xaDu and boy 1, check 12 with xaDonDai
        // and boy 2.
        var story = new GameObject("Story19").AddComponent<Story19>();
        for (int i = 0; i < 3; i++) story.boy.Add(LevelScene.Character("boy " + i, 0));
        story.tagetStopClib = new GameObject("stop").transform;
        story.tagetStopClib.position = new Vector3(100, -100, 0);
        story.xaDu = new GameObject("xaDu");
        story.xaDonDai = new GameObject("xaDonDai");
        foreach (var (check, prop, boy) in new[] { (8, story.xaDu, story.boy[1]), (12, story.xaDonDai, story.boy[2]) }) {
            story.check = check;
            // A grip at (1, 3) leaves the boy's model at (1, 1) after one step: same x, y lowered
            // by 2.
            LevelScene.Child(prop, "grip").transform.position = new Vector3(1, 3, 0);
            Host.Step();
            Assert.Equal(new Vector3(1, 1, 0), boy.amin.transform.position);
        }
    }

    [Fact]
    public void TrollLevel5BallIsKickedBackAndKillsThePusherOrTheKicker() {
        // Scripts 3 and 5 share the setup. The ball kicked back at (-5, 0) kills the pusher under
        // script 3 and the kicker under script 5.
        foreach (int script in new[] { 3, 5 }) {
            Host.Reset();
            var ui = LevelScene.Common(Mod.troll, 5, script);
            var troll = new GameObject("ManagerTroll5").AddComponent<ManagerTroll5>();
            troll.player = LevelScene.Character("pusher", -3);
            var kicker = LevelScene.Character("kicker", 3);
            troll.ball = new GameObject("ball") { tag = "ball" };
            troll.ball.AddComponent<RotayBall>();
            // The kicker is also registered as a choice so both characters are choosable, though
            // only the pusher is picked.
            LevelScene.Choice(kicker);
            Choose(ui, LevelScene.Choice(troll.player));
            Assert.Contains("push", troll.player.amin.triggers);
            // The ball is set to (5, 0) before it meets the kicker, who kicks it and reverses it
            // to (-5, 0).
            troll.ball.GetComponent<Rigidbody2D>().velocity = new Vector2(5, 0);
            Host.Collide(troll.ball, kicker.gameObject);
            Assert.Contains("kick", kicker.amin.triggers);
            Assert.Equal(new Vector2(-5, 0), troll.ball.GetComponent<Rigidbody2D>().velocity);
            Host.Run(4.1f);
            Host.Collide(troll.ball, troll.player.gameObject);
            Assert.Equal(script == 3 ? troll.player.gameObject : kicker.gameObject, ui.dieObject);
        }
    }

    [Fact]
    public void FpsShowsTheFrameRateAndReloadsTheSceneAndCmhSavesAShot() {
        // Loading begins as StoryLv5 so ReLoadPlay has a named scene to reload.
        Host.BeginLoad("StoryLv5");
        var fps = new GameObject("fps").AddComponent<FPS>();
        fps.SHOW = fps.gameObject.AddComponent<Text>();
        var cmh = fps.gameObject.AddComponent<Cmh>();
        cmh.folder = Path.Combine(Path.GetTempPath(), "shots-" + System.Guid.NewGuid());
        Host.EndLoad();
        // Two seconds of 0.02 s frames gives 1 / 0.02 = 50 frames a second, which the label shows.
        Host.Run(2, 0.02f);
        Assert.Equal("50", fps.SHOW.text);
        // Setting snap writes one file into the folder on the next step and clears the flag.
        cmh.snap = true;
        Host.Step();
        Assert.Single(Directory.GetFiles(cmh.folder));
        Assert.False(cmh.snap);
        // Even from a paused clock, ReLoadPlay reloads StoryLv5 and restores timeScale to 1. The
        // FPS object is gone after the next step.
        Time.timeScale = 0;
        fps.ReLoadPlay();
        Assert.Equal("StoryLv5", SceneManager.GetActiveScene().name);
        Assert.Equal(1, Time.timeScale);
        Host.Step();
        Assert.False(fps);
    }
}
