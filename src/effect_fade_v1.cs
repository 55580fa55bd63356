/*
 * init finds or adds the component and show_fade_in_from_new restarts it at alpha 0. Each Update
 * then sets the alpha to the share of time_duration passed. At the end helper.reset_full_alpha
 * takes over and the component destroys itself, so a later fade goes through init again.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades the object's Image (else its Text) from transparent to full over time_duration.
/// </summary>
public class effect_fade_v1 : MonoBehaviour {
    public static float time_duration = 0.5f;
    float time_passed;

    public static effect_fade_v1 init(GameObject go) {
        effect_fade_v1 ef = go.GetComponent<effect_fade_v1>();
        return ef != null ? ef : go.AddComponent<effect_fade_v1>();
    }

    public void show_fade_in_from_new() {
        time_passed = 0;
        set_alpha(0);
        enabled = true;
    }

    void Update() {
        // Unscaled time keeps the fade moving while Time.timeScale is 0.
        time_passed += Time.unscaledDeltaTime;
        if (time_passed < time_duration) {
            set_alpha(time_passed / time_duration);
            return;
        }
        helper.reset_full_alpha(gameObject);
        Destroy(this);
    }

    void set_alpha(float alpha) {
        Graphic g = GetComponent<Image>();
        if (g == null) g = GetComponent<Text>();
        // With neither Image nor Text the fade changes nothing but still ends and removes itself.
        if (g == null) return;
        Color c = g.color;
        g.color = new Color(c.r, c.g, c.b, alpha);
    }
}
