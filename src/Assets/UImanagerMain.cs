using System.Collections;
using UnityEngine;

/// <summary>
/// UI manager của màn hình chính
/// </summary>
public class UImanagerMain : MonoBehaviour
{
    public static UImanagerMain instance;

    private void Awake()
    {
        instance = this;
    }
    /// <summary>
    /// Cộng từng key vào COIN như hiệu ứng key của Uimanager
    /// </summary>
    public IEnumerator DelayAdd(int value, bool isKey)
    {
        // One coin every 0.05 s, saved each time: 30 coins take 1.5 s, and stopping early keeps
        // what was already added.
        for (int i = 0; i < value; i++)
        {
            yield return new WaitForSeconds(0.05f);
            PlayerPrefs.SetInt("COIN", PlayerPrefs.GetInt("COIN") + 1);
            PlayerPrefs.Save();
        }
    }
}
