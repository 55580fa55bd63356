/*
 * Sets the global Time.timeScale to slow_percent on Start, then restores it to 1 and removes
 * itself after time_slow seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class effect_slow : MonoBehaviour {
    public float slow_percent;
    public float time_slow = 1.0f;

    IEnumerator stop() {
        // The wait runs on scaled time, so at a scale of 0.5 a one-second wait takes two real
        // seconds.
        yield return new WaitForSeconds(time_slow);
        Destroy(gameObject.GetComponent<effect_slow>());
        Time.timeScale = 1;
    }

    // Use this for initialization
    void Start() {
        Time.timeScale = slow_percent;

        StartCoroutine(stop());
    }

    // Update is called once per frame
    void Update() {

    }
}
