using UnityEngine;

public class resources_controller_v1 {
    /// <summary>
    /// Clones the prefab at path (Resources) under parent, with is_active as the clone's active state.
    /// </summary>
    public static GameObject load_prefab_CLONE(string path, Transform parent, bool is_active) {
        GameObject clone = Object.Instantiate(Resources.Load<GameObject>(path), parent);
        clone.SetActive(is_active);
        return clone;
    }
}
