/*
 * Counts finished plays and keeps the chosen level in PlayerPrefs, defaulting to 0.
 */
using UnityEngine;

public class GameManager {
    public static int count_play_finish = 0;

    public static int selected_level {
        get { return PlayerPrefs.GetInt("SelectedLevel", 0); }
        set { PlayerPrefs.SetInt("SelectedLevel", value); }
    }
}
