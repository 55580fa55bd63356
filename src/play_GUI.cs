/*
 * show_wing_effect shows one of the two wing images and stamps Time.time. Update hides both once
 * more than TIME_SHOW_WING seconds have passed since the last call, so a new call restarts the
 * window.
 */
using UnityEngine;

/// <summary>
/// The play screen: where stunt rewards fly from, and the wing image of a stunt.
/// </summary>
public class play_GUI : MonoBehaviour {
    public GameObject earning_effect_port, wing_img_1, wing_img_2;

    const float TIME_SHOW_WING = 2f;
    /// <summary>
    /// Starting at -2 hides both wings on the first Update: at Time.time 0.1, 0.1 - (-2) = 2.1 &gt;
    /// 2.
    /// </summary>
    float time_show_wing = -TIME_SHOW_WING;

    public static play_GUI Instance { get; private set; }

    private void Awake() {
        Instance = this;
    }

    void Update() {
        if (Time.time - time_show_wing > TIME_SHOW_WING) {
            wing_img_1.SetActive(false);
            wing_img_2.SetActive(false);
        }
    }

    public void show_wing_effect(bool is_level_2) {
        time_show_wing = Time.time;
        GameObject wing = is_level_2 ? wing_img_2 : wing_img_1;
        wing_img_1.SetActive(!is_level_2);
        wing_img_2.SetActive(is_level_2);
        if (wing.GetComponent<effect_zoom_v1>() == null) wing.AddComponent<effect_zoom_v1>();
    }
}
