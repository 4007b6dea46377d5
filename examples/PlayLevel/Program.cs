// The start: plays story level 31 (two woodcutters; one falls with the tree he cuts) on the engine stand-in.
// Usage: PlayLevel [choice 1|2] [practice]. Does the host's part: builds the scene, runs the frames,
// taps the chosen character's marker and Play, and prints what the game logs and its result.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
    public static int Main(string[] args) {
        // A missing or non-numeric first argument falls back to choice 1; any other number is
        // rejected below with exit code 1.
        int choice = args.Length > 0 && int.TryParse(args[0], out var n) ? n : 1;
        if (choice != 1 && choice != 2) {
            Console.Error.WriteLine("Usage: PlayLevel [choice 1|2] [practice]");
            return 1;
        }
        var ui = LevelScene.Common(Mod.story, 31);
        var story = Story31Scene();
        var choices = new[] { LevelScene.Choice(story.enamy1), LevelScene.Choice(story.enamy2) };
        Host.EndLoad();
        // Checked anywhere in the argument list, so "practice" works with or without a choice
        // before it.
        Managerlv.instance.isPractice = args.Contains("practice");

        Host.Run(6);
        Console.WriteLine("> choice open: " + ui.isChoose + ", keys " + ui.key.transform.GetChild(2).GetComponent<Text>().text);
        // Choice 1 maps to index 0 (Woodcutter 1) and choice 2 to index 1, matching the order of
        // the choices array.
        Console.WriteLine("> choose character " + choice + " (" + choices[choice - 1].taget.name + ") and press Play");
        Host.Click(choices[choice - 1].gameObject);
        choices[choice - 1].OnMouseChoose();
        Host.Run(0.5f);
        ui.OnClickStart();
        Host.Run(20);

        var result = ui.panelResult.transform;
        // Child 2 of the result panel is checked first and its text shown as is. Otherwise child 0
        // means a right answer with its combo text, and child 1 means wrong. With none active it
        // prints "no result".
        string shown = result.GetChild(2).gameObject.activeSelf ? result.GetChild(2).GetChild(0).GetComponent<Text>().text
            : result.GetChild(0).gameObject.activeSelf ? "Right! combo " + result.GetChild(0).GetChild(1).GetComponent<Text>().text
            : result.GetChild(1).gameObject.activeSelf ? "Wrong!" : "no result";
        // An empty dieObject prints "nobody" instead of a name.
        Console.WriteLine("> died first: " + (ui.dieObject ? ui.dieObject.name : "nobody"));
        Console.WriteLine("> result: " + shown + " | coins " + PlayerPrefs.GetInt("COIN") + " | combo " + Uimanager.combo
            + " | " + ui.txtMaxCombo.text);
        return 0;
    }

    /// <summary>Story level 31's own objects: two woodcutters with their swords, the trees and the hit effect.</summary>
    public static Story31 Story31Scene() {
        var story = new GameObject("Story31").AddComponent<Story31>();
        // Woodcutter 1 stands at x = -2 and Woodcutter 2 at x = 2; choice 1 and 2 follow this
        // order.
        story.enamy1 = LevelScene.Character("Woodcutter 1", -2);
        story.enamy2 = LevelScene.Character("Woodcutter 2", 2);
        story.sword = new GameObject("sword");
        story.sword1 = new GameObject("sword1");
        story.sound = story.gameObject.AddComponent<AudioSource>();
        story.efct = Host.Prefab("hit effect");
        story.wood1 = new GameObject("tree 1");
        story.wood2 = new GameObject("tree 2");
        // The hit-effect points are the trees' own transforms, so they stay with the trees if the
        // trees move.
        story.efctP1 = story.wood1.transform;
        story.efctP2 = story.wood2.transform;
        story.checkDie = new GameObject("checkDie").transform;
        story.checkDie.position = new Vector3(0, -3, 0);
        return story;
    }
}
