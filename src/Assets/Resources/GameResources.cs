/*
 * Registers the two resources other scripts load by path. The first is an "icon" template whose
 * images child holds one empty child per name in icons, with an AudioSource and a Text linked to
 * its Icon. The second is a PhysicsMaterial2D registered under "Phz".
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Resources của game: "icon" (Playerlv3.CreateIcon) và "Phz" (DominoLevelManager), dạng trống không có hình
/// </summary>
public static class GameResources
{
    static readonly string[] icons = { "0", "love", "het", "cuoi", "buon", "love1", "tucgian", "met", "loveone", "liec", "cuoituoi",
        "tuc", "help", "cuoito", "Read", "nheomat", "fa", "xe", "nomoney", "money", "leluoi", "hey", "Canvas" };

    [RuntimeInitializeOnLoadMethod]
    static void Load()
    {
        GameObject icon = new GameObject("icon");
        Resources.Register("icon", icon);
        GameObject images = new GameObject("images");
        images.transform.SetParent(icon.transform);
        foreach (string name in icons)
        {
            new GameObject(name).transform.SetParent(images.transform);
        }
        icon.AddComponent<AudioSource>();
        icon.AddComponent<Icon>().text = icon.AddComponent<Text>();
        Resources.Register("Phz", new PhysicsMaterial2D { name = "Phz" });
    }
}
