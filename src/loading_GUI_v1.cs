using UnityEngine;

/// <summary>
/// The loading popup shown while a scene loads; the load takes it away with the scene.
/// </summary>
public class loading_GUI_v1 : MonoBehaviour {
    public static void load() {
        resources_controller_v1.load_prefab_CLONE("popup/loading_GUI", share_GUI.Instance.transform, true);
    }
}
