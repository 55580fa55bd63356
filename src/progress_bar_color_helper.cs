using UnityEngine;

public class progress_bar_color_helper : MonoBehaviour
{
    public Sprite bg_green, bg_orange, bg_red;
    public UnityEngine.UI.Slider fuel_slider;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Slider values above 50 show green, above 15 up to 50 show orange, and 15 or less shows
        // red. The thresholds assume a slider range of about 0 to 100.
        if (fuel_slider.value > 50)
        {         
            gameObject.GetComponent<UnityEngine.UI.Image>().sprite = bg_green;
        }
        else if (fuel_slider.value > 15)
        {          
            gameObject.GetComponent<UnityEngine.UI.Image>().sprite = bg_orange;
        }
        else
        {        
            gameObject.GetComponent<UnityEngine.UI.Image>().sprite = bg_red;
        }
    }
}
