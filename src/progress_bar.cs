/*
 * Sizes a Scrollbar handle to percent, with 0.05 as the minimum, and pins its value to 0 every
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class progress_bar : MonoBehaviour
{
    [Header("1 = 100%")]
    public float percent;
    void Start()
    {
        if (percent <= 0.05f)
        {
            percent = 0.05f;
        }
        GetComponent<Scrollbar>().size = percent;
    }

    // Update is called once per frame
    void Update()
    {
        GetComponent<Scrollbar>().value = 0;
    }




}
