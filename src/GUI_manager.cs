/*
 * Keeps one GUI_manager as the static Instance, and any later copy destroys its own game object
 * during Awake.
 */
using UnityEngine;

public class GUI_manager : MonoBehaviour {
    public static GUI_manager Instance { get; private set; }

    private void Awake() {
        if (Instance == null) {
            Instance = this;
        }
        else if (Instance != null) {
            Destroy(gameObject);
        }
    }

    // Use this for initialization
    void Start() {

    }
}
