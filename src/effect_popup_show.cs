/*
 * Pops its object in once: Start sets it to 0.6 scale, tweens it to full size with an overshooting
 * ease that ignores time scale, optionally plays a swipe sound, and then removes this component.
 */
using UnityEngine;

public class effect_popup_show : MonoBehaviour {
    public float time_duration = 0.5f;
    public static float time_duration_default = 0.5f;

    public bool is_sound_popup = true;

    // Use this for initialization
    void Start() {
        gameObject.transform.localScale = Vector3.one * 0.6f;
        iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.one, "time", time_duration, "easeType", "easeOutBack", "ignoretimescale", true));
        
        if (is_sound_popup) {
            SoundManager.Instance.swipe_sound();
        }

        Destroy(this);
    }

    // Update is called once per frame
    void Update() {

    }
}
