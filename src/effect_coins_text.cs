using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows "+amount" where a reward landed for a moment, then deactivates (free for reuse).
/// </summary>
public class effect_coins_text : MonoBehaviour {
    public int count_use;
    public float time_show = 1f;
    float time_left;

    public override string ToString() {
        return "effect_coins_text_" + count_use;
    }

    public void show(string text, Vector3 position) {
        GetComponent<Text>().text = text;
        transform.position = position;
        time_left = time_show;
        gameObject.SetActive(true);
    }

    void Update() {
        time_left -= Time.unscaledDeltaTime;
        if (time_left <= 0) gameObject.SetActive(false);
    }
}
