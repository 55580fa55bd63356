using UnityEngine;

/// <summary>
/// Rotates about z from angle_begin toward angle_end in fixed steps of about 0.02 s, then removes
/// itself.
/// </summary>
public class effect_rotate : MonoBehaviour {
    public float time_duration = 0.5f;
    private float time_beat = 0.02f;
    public float angle_end = 45;
    private float time;
    private float time_begin;
    private float amount_change;
    private float amount_rotate_per_beat;
    private float angle_current;
    public float angle_begin;
    public bool is_reverse;

    // Use this for initialization
    void Start() {
        time = Time.time;
        time_begin = Time.time;

        // The step count is time_duration / time_beat. With the defaults, 0.5 / 0.02 = 25 steps,
        // so going from 0 to 45 degrees moves 1.8 degrees per step.
        amount_change = time_duration / time_beat;
        float different = angle_end - angle_begin;
        amount_rotate_per_beat = different / amount_change;

        angle_current = angle_begin;
        gameObject.transform.eulerAngles = new Vector3(0, 0, angle_begin);
    }

    // Update is called once per frame
    void Update() {
        bool is_ok = Time.time - time > time_beat;
        if (is_ok) {
            time = Time.time;
            gameObject.transform.eulerAngles += new Vector3(0, 0, amount_rotate_per_beat);
            angle_current += amount_rotate_per_beat;

            // The swept angle is counted here, since eulerAngles.z reads back in the range 0 to 360.
            // is_reverse must match the direction of the sweep for the stop test to fire.
            bool is_rotate_ok = is_reverse ? angle_current < angle_end : angle_current > angle_end;
            if (is_rotate_ok) {
                Destroy(gameObject.GetComponent<effect_rotate>());
            }
        }
    }
}
