/*
 * Rocks its object about Z for three seconds, one degree per step of at least 0.02 seconds,
 * reverses when the tilt passes 10 degrees to either side, and then zeroes the local rotation and
 * removes itself.
 */
using UnityEngine;

public class effect_shake : MonoBehaviour {
    private float time;
    private float time_begin;
    private float time_duration = 3.0f;
    private float rest_time = 60;
    private float time_beat = 0.02f;
    bool direction_left = true;
    private float ROTATION_Z_MAX = 10;

    // Use this for initialization
    void Start() {
        time = Time.time;
        time_begin = Time.time;
    }

    // Update is called once per frame
    void Update() {
        bool is_ok = Time.time - time > time_beat;
        if (is_ok) {
            time = Time.time;

            if (direction_left) {
                gameObject.transform.Rotate(new Vector3(0, 0, 1));
                // localEulerAngles.z reads from 0 to 360, so a tilt to the other side shows as
                // near 360; the below-180 test limits this check to positive tilts, for example 11
                // reads as 11.
                var is_smaller_180 = gameObject.transform.localEulerAngles.z < 180;
                if (is_smaller_180) {
                    if (gameObject.transform.localEulerAngles.z > ROTATION_Z_MAX) {
                        direction_left = false;
                    }
                }
            }
            else {
                gameObject.transform.Rotate(new Vector3(0, 0, -1));
                var is_larger_180 = gameObject.transform.localEulerAngles.z > 180;
                if (is_larger_180) {
                    // A tilt of minus 11 reads as 349, and 360 minus 349 gives 11, which is over
                    // 10 and flips the direction back.
                    if ((360 - gameObject.transform.localEulerAngles.z) > ROTATION_Z_MAX) {
                        direction_left = true;
                    }
                }
            }
        }

        var is_stop_shake = Time.time - time_begin > time_duration;
        if (is_stop_shake) {
            gameObject.transform.localEulerAngles = Vector3.zero;
            Destroy(gameObject.GetComponent<effect_shake>());
        }
    }
}
