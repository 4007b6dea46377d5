/*
 * Holds one level's settings in a static instance and, when OnPlay runs, starts the level scripts
 * present in the scene by checking each scripted class's static instance in turn. Awake publishes
 * the component as Managerlv.instance, so other code reads the mode, level number and script
 * number through it. OnPlay passes ValueLevel to the scripts that take a level number and script
 * to the troll managers.
 */
using UnityEngine;

/// <summary>
/// Chế độ chơi: story, troll, domino
/// </summary>
public enum Mod { story, troll, domino }

/// <summary>
/// Cài đặt của màn (chế độ, level, kịch bản) và nút Play gọi kịch bản của màn
/// </summary>
public class Managerlv : MonoBehaviour
{
    /// <summary>
    /// Each Awake overwrites this field, so if a scene holds two Managerlv components, other code
    /// sees the one that woke last.
    /// </summary>
    public static Managerlv instance;
    public Mod AdModStyle;
    public int ValueLevel;
    /// <summary>
    /// Kịch bản màn chơi
    /// </summary>
    public int script;
    public bool isPractice;

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Each check uses Unity's null test on a static field, so a script starts only when its
    /// class's instance holds an object not reported as destroyed. Any number of them can start
    /// from one call, in the order listed.
    /// </summary>
    public void OnPlay()
    {
        if (Story1.instance) Story1.instance.KichBan();
        if (Story2.instance) Story2.instance.KichBan();
        if (Story3.instance) Story3.instance.KichBan();
        if (Story42.instance) Story42.instance.KichBan();
        // Story52 is the one story script given an argument, the level number. Those above it use
        // KichBan, and those below use Play.
        if (Story52.instance) Story52.instance.Play(ValueLevel);
        if (Story4.instance) Story4.instance.Play();
        if (Story5.instance) Story5.instance.Play();
        if (Story6.instance) Story6.instance.Play();
        if (Story7.instance) Story7.instance.Play();
        if (Story8.instance) Story8.instance.Play();
        if (Story9.instance) Story9.instance.Play();
        if (Story10.instance) Story10.instance.Play();
        if (Story11.instance) Story11.instance.Play();
        if (Story12.instance) Story12.instance.Play();
        if (Story13.instance) Story13.instance.Play();
        if (Story14.instance) Story14.instance.Play();
        if (Story15.instance) Story15.instance.Play();
        if (Story16.instance) Story16.instance.Play();
        if (Story17.instance) Story17.instance.Play();
        if (Story18.instance) Story18.instance.Play();
        if (Story19.instance) Story19.instance.Play();
        if (Story31.instance) Story31.instance.Play();
        if (Story36.instance) Story36.instance.Play();
        if (Story37.instance) Story37.instance.Play();
        if (Story38.instance) Story38.instance.Play();
        if (Story39.instance) Story39.instance.Play();
        if (Story43.instance) Story43.instance.Play();
        if (Story44.instance) Story44.instance.Play();
        if (Story45.instance) Story45.instance.Play();
        if (Story46.instance) Story46.instance.Play();
        if (Story47.instance) Story47.instance.Play();
        if (Story48.instance) Story48.instance.Play();
        if (Story49.instance) Story49.instance.Play();
        if (Story50.instance) Story50.instance.Play();
        if (Story51.instance) Story51.instance.Play();
        if (Story56.instance) Story56.instance.Play();
        if (Story57.instance) Story57.instance.Play();
        if (Story58.instance) Story58.instance.Play();
        if (Story59.instance) Story59.instance.Play();
        if (Story60.instance) Story60.instance.Play();
        // Troll managers get the script number: the first two through StartGame, the rest through
        // KichBan.
        if (ManagerTroll1.instance) ManagerTroll1.instance.StartGame(script);
        if (ManagerTroll2.instance) ManagerTroll2.instance.StartGame(script);
        if (ManagerTroll3.instance) ManagerTroll3.instance.KichBan(script);
        if (ManagerTroll4.instance) ManagerTroll4.instance.KichBan(script);
        if (ManagerTroll5.instance) ManagerTroll5.instance.KichBan(script);
        if (ManagerTroll7.instance) ManagerTroll7.instance.KichBan(script);
        if (ManagerTroll8.instance) ManagerTroll8.instance.KichBan(script);
        if (ManagerTroll9.instance) ManagerTroll9.instance.KichBan(script);
        if (ManagerTroll10.instance) ManagerTroll10.instance.KichBan(script);
        if (ManagerTroll11.instance) ManagerTroll11.instance.KichBan(script);
        // Domino levels are chosen by ValueLevel rather than by script.
        if (DominoLevelManager.instance) DominoLevelManager.instance.LevelScript(ValueLevel);
    }
}
