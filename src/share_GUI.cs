using UnityEngine;

/// <summary>
/// The parent of popups in each scene.
/// </summary>
public class share_GUI : MonoBehaviour {
    public static share_GUI Instance { get; private set; }

    private void Awake() {
        Instance = this;
    }
}
