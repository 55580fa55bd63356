/*
 * Holds static race state: distance and map length give percent_complete, reset_data clears the
 * distance and record flag for a new map, and save_best_distance reports the score and keeps a
 * per-level best in PlayerPrefs.
 */
using UnityEngine;

public class game_play_controller {
    public static float percent_complete {
        get {
            // The int distance is promoted to float, so 300 out of 1000 gives 0.3.
            return distance / map_distance;
        }
    }
    public static int distance = 0;
    private static float map_distance = 0;
    public static bool is_new_record;

    public static void reset_data(float map_distance) {
        game_play_controller.map_distance = map_distance;
        distance = 0;
        is_new_record = false;
    }

    public static void save_best_distance() {
        NProfileManager.currentLevel = GameManager.selected_level + 1;
        NProfileManager.currentScoreLevel = distance;
        NLeaderBoardTopPanel.Instance.Show(GameManager.selected_level + 1);

        var best_distance = PlayerPrefs.GetInt("BestDistance" + GameManager.selected_level, 0);
        // The comparison is strict, so tying the stored best does not count as a record or
        // overwrite it.
        is_new_record = distance > best_distance;
        if (is_new_record) {
            PlayerPrefs.SetInt("BestDistance" + GameManager.selected_level, distance);
        }
    }
}
