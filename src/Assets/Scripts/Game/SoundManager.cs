using UnityEngine;
using System.Collections;

/// <summary>
/// Âm thanh của game, tạo một lần và giữ qua các màn
/// </summary>
public class SoundManager : MonoBehaviour {
    public static SoundManager instance;
    public AudioSource hitFight, hit, woodHit, shoot, die, sadLoveStory, laugh, sword, tankShoot, sadLove, zombie, win, lost, play,
        UIClick1, UIClick, train, metaHit, bikeCrash, CarCrash, key, fart, fartShort, elevator, balloon;
    public AudioSource hooray, combo, car;
    private bool isHooray;

    /// <summary>
    /// The first instance survives scene loads. Any later copy destroys its own GameObject and
    /// returns, so instance keeps pointing at the first.
    /// </summary>
    private void Awake() {
        if (instance != null && instance != this) {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
    }
    /// <summary>
    /// Khán giả reo hò đến khi OnOffHooray
    /// </summary>
    public IEnumerator OnHooray() {
        isHooray = true;
        while (isHooray) {
            hooray.Play();
            yield return new WaitForSeconds(1.5f);
        }
    }

    public void OnOffHooray() {
        isHooray = false;
        hooray.Stop();
    }

    public void OnCombo() {
        combo.Play();
    }

    public void OnPlayDie() {
        die.Play();
    }

    public void OnCar() {
        car.Play();
    }
}
