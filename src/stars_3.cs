using UnityEngine;

public class stars_3 : MonoBehaviour {
    public GameObject[] stars;
    const float SECONDS_BETWEEN = 0.5f;

    /// <summary>
    /// Shows that many stars, each popping in after the one before.
    /// </summary>
    public void set_stars(int amount) {
        for (int i = 0; i < stars.Length; i++) {
            stars[i].SetActive(i < amount);
            if (i < amount) stars[i].AddComponent<hide_seconds>().seconds_wait = SECONDS_BETWEEN * (i + 1);
        }
    }
}
