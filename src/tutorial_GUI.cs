/*
 * Clones the tutorial popup inactive under the scene's popup parent, then popup_core.show
 * activates it with sound.
 */
using UnityEngine;

public class tutorial_GUI : popup_core {
    public static void load() {
        var popup_obj = resources_controller_v1.load_prefab_CLONE("popup/tutorial_GUI", share_GUI.Instance.transform, false);
        popup_obj.GetComponent<tutorial_GUI>().show(true);
    }
}
