using UnityEngine;

public class analytics_v3 {
    // The analytics service is not here, so the event is only logged.
    public static void log(string category, string action, string label) {
        Debug.Log("analytics: " + category + "/" + action + "/" + label);
    }
}
