using UnityEngine;

// Marks the object that holds the ad components; game_controller only looks it up.
public class unity_ads : MonoBehaviour {
}
