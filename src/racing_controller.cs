/*
 * Home and Replay both go through load_scene: it unpauses, shows the loading popup and starts an
 * asynchronous load; Replay names the scene "Level" plus GameManager.selected_level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class racing_controller {
    public static void Home() {
        load_scene("Home");
    }

    public static void Replay() {
        load_scene("Level" + GameManager.selected_level);
    }

    static void load_scene(string scene_name) {
        // timeScale carries over between scenes, so a paused race would otherwise leave the next
        // scene frozen.
        Time.timeScale = 1;
        loading_GUI_v1.load();
        SceneManager.LoadSceneAsync(scene_name);
    }
}
