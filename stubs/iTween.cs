// Stand-in for the iTween library, which no registry serves: a small working scale tween.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
    Vector3 scale_from, scale_to;
    float time_duration, time_passed;
    bool is_ease_out_back, is_ignore_timescale;

    public static Hashtable Hash(params object[] args) {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    /// <summary>
    /// Only the scale, time, easeType and ignoretimescale keys are read; iTween itself also honours
    /// keys such as delay and oncomplete, which this stub ignores.
    /// </summary>
    public static void ScaleTo(GameObject target, Hashtable args) {
        iTween tween = target.AddComponent<iTween>();
        tween.scale_from = target.transform.localScale;
        tween.scale_to = (Vector3)args["scale"];
        tween.time_duration = args.ContainsKey("time") ? (float)args["time"] : 1f;
        // Any ease but the string easeOutBack runs linearly here, while iTween defaults to
        // easeOutExpo.
        tween.is_ease_out_back = "easeOutBack".Equals(args["easeType"]);
        tween.is_ignore_timescale = args.ContainsKey("ignoretimescale") && (bool)args["ignoretimescale"];
    }

    void Update() {
        time_passed += is_ignore_timescale ? Time.unscaledDeltaTime : Time.deltaTime;
        float t = time_duration > 0 ? Mathf.Clamp01(time_passed / time_duration) : 1f;
        if (is_ease_out_back) {
            // overshoots past the end, then settles on it
            const float s = 1.70158f;
            t -= 1;
            t = t * t * ((s + 1) * t + s) + 1;
        }
        transform.localScale = scale_from + (scale_to - scale_from) * t;
        if (time_passed >= time_duration) {
            transform.localScale = scale_to;
            Destroy(this);
        }
    }
}
