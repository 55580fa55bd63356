/*
 * Pulses its object's scale from scale_begin up just past scale_end and back down to 1, moving a
 * fixed step every 0.02-second beat, and then removes itself.
 */
using UnityEngine;

public class effect_zoom_v1 : MonoBehaviour {
    public float time_duration = 0.5f;
    private float time_beat = 0.02f;
    public float scale_end = 1.2f;
    private float time;
    private float time_begin;
    private float amount_change;
    private float amount_zoom;
    private bool is_zoom_out;
    bool is_flag_zoom_out;
    public float scale_begin;
    int count;

    // Use this for initialization
    void Start() {
        time = Time.time;
        time_begin = Time.time;

        // A duration of 0.5 and a beat of 0.02 give 25 steps; with begin 0 and end 1.2, both legs
        // together span 1.2 + 0.2, so each step is 0.056.
        amount_change = time_duration / time_beat;
        float different_1 = scale_end - scale_begin;
        float different_2 = scale_end - 1;
        amount_zoom = (different_1 + different_2) / amount_change;

        gameObject.transform.localScale = new Vector3(scale_begin, scale_begin, scale_begin);
    }

    // Update is called once per frame
    void Update() {
        bool is_ok = Time.time - time > time_beat;
        if (is_ok) {
            time = Time.time;
            // is_flag_zoom_out makes the switch one-way, and the grow branch clamps to scale_end +
            // 0.001 so that this test fires on the next beat.
            if (gameObject.transform.localScale.x > scale_end && !is_flag_zoom_out) {
                is_flag_zoom_out = true;
                is_zoom_out = true;
            }

            if (is_zoom_out) {
                gameObject.transform.localScale -= new Vector3(amount_zoom, amount_zoom, amount_zoom);
                // The scale snaps to exactly one once it drops below 1, because the step rarely
                // lands on it.
                bool is_zoom_out_ok = gameObject.transform.localScale.x < 1;
                if (is_zoom_out_ok) {
                    gameObject.transform.localScale = Vector3.one;
                    Destroy(gameObject.GetComponent<effect_zoom_v1>());
                }
            }
            else {
                gameObject.transform.localScale += new Vector3(amount_zoom, amount_zoom, amount_zoom);

                if (gameObject.transform.localScale.x > scale_end) {
                    gameObject.transform.localScale = new Vector3(scale_end + 0.001f, scale_end + 0.001f, scale_end + 0.001f);
                }
            }
        }

    }
}
