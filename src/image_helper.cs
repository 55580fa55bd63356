/*
 * Adds a dark #242522 Outline, offset (1,1), and a Shadow, offset (1,-4), to a UI graphic in
 * Awake; the two color fields are overwritten there.
 */
using UnityEngine;

public class image_helper : MonoBehaviour
{
    [Header("AUTO SET")]
    public Color color_outline, color_shadow;
    [Header("CUSTOM")]
    public bool is_half_effect = false;
    // Start is called before the first frame update
    void Awake()
    {
        color_outline = helper.color_from_hex("#242522");

        var outline = gameObject.AddComponent<UnityEngine.UI.Outline>();
        outline.effectColor = color_outline;
        outline.effectDistance = new Vector2(1, 1);
        // Read in Awake, so it must be set on the prefab or scene object beforehand; 0.6 gives
        // offsets (0.6,0.6) and (0.6,-2.4).
        if (is_half_effect)
        {
            outline.effectDistance *= 0.6f;
        }
        color_shadow = color_outline;
        var shadow = gameObject.AddComponent<UnityEngine.UI.Shadow>();
        shadow.effectColor = color_shadow;
        shadow.effectDistance = new Vector2(1, -4);
        if (is_half_effect)
        {
            shadow.effectDistance *= 0.6f;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
