using System.Collections;
using UnityEngine;

public class SoundManager : MonoBehaviour {
    public AudioSource gold_shin_low, gold_shin_high, coin_earning_one, upgrade, win_male, success, failure, swipe, level_music, car_engine;

    public static SoundManager Instance { get; private set; }

    private void Awake() {
        // Lives on the kept object with game_controller: the first one stays Instance.
        if (Instance == null) Instance = this;
    }

    /// <summary>
    /// Plays the source's clip once at that volume scale; a null source plays nothing.
    /// </summary>
    public void play_scale(AudioSource source, float scale = 1f) {
        if (source == null) return;
        source.PlayOneShot(source.clip, scale);
    }

    public IEnumerator play_scale_delay(AudioSource source, float scale, float delay) {
        yield return new WaitForSeconds(delay);
        play_scale(source, scale);
    }

    public void swipe_sound() {
        play_scale(swipe);
    }

    public void stop_level_music() {
        if (level_music != null) level_music.Stop();
    }

    public void car_start() {
        play_scale(car_engine);
    }
}
