using UnityEngine;

/// <summary>
/// Help popup whose tutorial button closes it before opening the tutorial.
/// </summary>
public class help_GUI : popup_core {
    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }

    public void tutorial_event() {
        close();
        tutorial_GUI.load();
    }

    public static void load() {
        // The popup is created under share_GUI, so share_GUI.Instance must exist.
        var popup_obj = resources_controller_v1.load_prefab_CLONE("popup/help_GUI", share_GUI.Instance.transform, false);
        var popup = popup_obj.GetComponent<help_GUI>();
        popup.show(true);
    }
}
