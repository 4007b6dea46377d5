// The scene's part, which Unity loads from a level's scene file: the objects the scripts read, built
// with their fields set, as blank placeholders (no art). Used by the start and by the tests.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class LevelScene {
    public static GameObject Child(GameObject parent, string name) {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        return go;
    }
    /// <summary>A UI node (Text and Image) with one child per number, each with that many children.</summary>
    public static GameObject Ui(GameObject parent, string name, params int[] grandChildren) {
        var go = parent == null ? new GameObject(name) : Child(parent, name);
        go.AddComponent<Text>();
        go.AddComponent<Image>();
        for (int i = 0; i < grandChildren.Length; i++) {
            var c = Ui(go, name + "/" + i);
            for (int j = 0; j < grandChildren[i]; j++) Ui(c, name + "/" + i + "/" + j);
        }
        return go;
    }

    /// <summary>What every level's scene holds: Managerlv, the camera rig, the Uimanager canvas and its prefabs.</summary>
    public static Uimanager Common(Mod mode, int level, int script = 0) {
        Host.BeginLoad((mode == Mod.story ? "StoryLv" : mode == Mod.troll ? "TrollLv" : "Level") + level);
        var lv = new GameObject("Managerlv").AddComponent<Managerlv>();
        lv.AdModStyle = mode;
        lv.ValueLevel = level;
        lv.script = script;
        var rig = new GameObject("CameraManager");
        rig.AddComponent<Animator>();
        rig.AddComponent<CameraManager>();
        var cam = Child(rig, "Main Camera");
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();

        var canvas = new GameObject("Canvas");
        canvas.AddComponent<Canvas>();
        var ui = canvas.AddComponent<Uimanager>();
        ui.panelResult = Ui(canvas, "panelResult", 2, 0, 1);
        ui.panelResult.SetActive(false);
        ui.playBtn = Ui(canvas, "playBtn", 0, 0, 0);
        ui.playBtn.SetActive(false);
        ui.skipBtn = Ui(canvas, "skipBtn");
        ui.notSeleted = Ui(canvas, "notSeleted");
        ui.notSeleted.SetActive(false);
        ui.mainmenuPanel = Ui(canvas, "mainmenuPanel");
        ui.txtCoins = Ui(canvas, "txtCoins", 0, 0, 0);
        ui.txtCoins.transform.position = new Vector3(-4, 8, 0);
        ui.txtMaxCombo = Ui(canvas, "txtMaxCombo").GetComponent<Text>();
        ui.heart = Ui(canvas, "heart");
        ui.key = Ui(canvas, "key", 0, 0, 0, 0);
        ui.key.AddComponent<Animator>();
        ui.shop = Ui(canvas, "shop");
        ui.shop.SetActive(false);
        ui.showStoryInfo = Ui(canvas, "showStoryInfo");
        ui.btnAds = Ui(canvas, "btnAds");
        ui.btnAdsFalse = Ui(canvas, "btnAdsFalse");
        ui.btnAdsNeck = Ui(canvas, "btnAdsNeck");
        ui.btnAdsWatch = Ui(canvas, "btnAdsWatch");
        ui.panelAds = Ui(canvas, "panelAds", 0, 2);
        ui.howPlay = Ui(canvas, "HowPlay", 0);
        ui.howPlay.AddComponent<Animator>();
        ui.howPlay.SetActive(false);
        ui.bntFall = Ui(canvas, "bntFall");
        ui.bntWin = Ui(canvas, "bntWin");
        ui.bntFallReplay = Ui(canvas, "bntFallReplay");

        ui.dieth = Host.Prefab("Dieth");
        ui.dieth.AddComponent<Dieth>();
        Ui(ui.dieth, "pointer", 0, 0);
        ui.keyMove = Host.Prefab("keyMove");
        ui.keyMove.AddComponent<AudioSource>();
        ui.keyMove.AddComponent<SpriteRenderer>();
        if (!AdmodADS.instance) Services();
        ui.sound = Sound();
        return ui;
    }
    /// <summary>The `sound` prefab: SoundManager with one AudioSource per sound.</summary>
    public static GameObject Sound() {
        var prefab = Host.Prefab("sound");
        var sound = prefab.AddComponent<SoundManager>();
        foreach (var f in typeof(SoundManager).GetFields().Where(f => f.FieldType == typeof(AudioSource)))
            f.SetValue(sound, Child(prefab, f.Name).AddComponent<AudioSource>());
        return prefab;
    }

    /// <summary>The services the main menu starts and keeps across scenes; the shop's panel holds its set.</summary>
    public static void Services() {
        var services = new GameObject("Services");
        Object.DontDestroyOnLoad(services);
        services.AddComponent<AdmodADS>();
        services.AddComponent<LeaderBroad>();
        services.AddComponent<UnityAds>();
        services.AddComponent<LoadAPIID>();
        services.AddComponent<MainMenuShare>();
        services.AddComponent<CompleteProject.Purchaser>();
        var shop = Ui(services, "shop");
        Ui(shop, "set", 0, 0, 2);
        shop.SetActive(false);
    }

    /// <summary>A character as the levels hold it: Playerlv3, its Animator child with bones, its ragdoll body (child 2).</summary>
    public static Playerlv3 Character(string name, float x) {
        var go = new GameObject(name);
        go.tag = "Player";
        go.transform.position = new Vector3(x, 0, 0);
        go.AddComponent<CapsuleCollider2D>();
        var p = go.AddComponent<Playerlv3>();
        p.amin = Child(go, "model").AddComponent<Animator>();
        Child(p.amin.gameObject, "mesh").AddComponent<SkinnedMeshRenderer>();
        Child(p.amin.gameObject, "Head");
        Child(p.amin.gameObject, "RightHand");
        p.tagetIcon = p.amin.transform;
        p.post = Child(go, "post");
        p.post.SetActive(false);
        p.tagetPush = p.amin.transform;
        p.kickPost = p.amin.gameObject;
        var body = Child(go, "body");
        body.AddComponent<Rigidbody>();
        body.AddComponent<CapsuleCollider>();
        var hips = Child(body, "hips");
        hips.AddComponent<Rigidbody2D>();
        hips.SetActive(false);
        p.body3D.Add(body);
        return p;
    }

    /// <summary>The choice marker that follows a character: tap it to choose who dies first.</summary>
    public static ChooseEnamy Choice(Component target) {
        var go = Ui(null, "Choose " + target.name);
        Ui(go, "ui", 3, 0);
        go.AddComponent<Animator>();
        var c = go.AddComponent<ChooseEnamy>();
        c.taget = target.transform;
        return c;
    }
}
