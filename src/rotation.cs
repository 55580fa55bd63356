using UnityEngine;

/// <summary>
/// Turns its object about z while enabled, speed degrees per second.
/// </summary>
public class rotation : MonoBehaviour {
    public float speed = 90f;

    void Update() {
        transform.Rotate(new Vector3(0, 0, speed * Time.deltaTime));
    }
}
