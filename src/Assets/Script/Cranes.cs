using UnityEngine;

/// <summary>
/// Cần cẩu thả bóng ở các màn domino (trigger "nha" trên Animator)
/// </summary>
public class Cranes : MonoBehaviour
{
    /// <summary>
    /// Only one crane is held here. Levels with several cranes find them by the "crane" tag
    /// instead.
    /// </summary>
    public static Cranes instance;

    private void Awake()
    {
        instance = this;
    }
}
