using UnityEngine;

/// <summary>
/// Base of the popups: show() activates the popup with a pop-in effect, close() destroys it.
/// </summary>
public class popup_core : MonoBehaviour {
    public void show(bool is_sound_popup) {
        gameObject.SetActive(true);
        gameObject.AddComponent<effect_popup_show>().is_sound_popup = is_sound_popup;
    }

    public void close() {
        Destroy(gameObject);
    }
}
