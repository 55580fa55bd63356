/*
 * Shrinks the object's Image to zero scale, waits seconds_wait, adds effect_popup_show with sound
 * off, then removes this component so the sequence runs once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class hide_seconds : MonoBehaviour
{
    public float seconds_wait = 1;

    IEnumerator work()
    {
        gameObject.GetComponent<UnityEngine.UI.Image>().transform.localScale = Vector3.zero;
        yield return new WaitForSeconds(seconds_wait);
        effect_popup_show eps = gameObject.AddComponent<effect_popup_show>();
        eps.is_sound_popup = false;
        Destroy(gameObject.GetComponent<hide_seconds>());
    }
    void Start()
    {
        StartCoroutine(work());
    }

    // Update is called once per frame
    void Update()
    {

    }
}
