/*
 * Static helpers used across the game: random integers, Vector3 edits and sprite corner maths, UI
 * color, alpha and child lookups, fixed platform flags, Base64 and number formatting. Only
 * last_random is shared state, and only random_not_duplicate reads and writes it. The corner and
 * screen helpers read Camera.main and a SpriteRenderer's world bounds, so those must exist when
 * they are called. The GUI property needs an active Canvas in the scene. format_short_money
 * produces the compact amounts shown by level_GUI and receive_GUI_popup.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using System.Security.Cryptography;
using System.Text;
using System.Globalization;
using ES3Internal;

using System.Runtime.CompilerServices;
using UnityEngine.Purchasing;

public class helper : MonoBehaviour
{
    #region FUNC_COMMON
    public enum PUZZLE_POSITION
    {
        LEFT_TOP_4 = 0, RIGHT_TOP_4 = 1, LEFT_BOTTOM_4 = 2, RIGHT_BOTTOM_4 = 3, TOP_3 = 4, BOTTOM_3 = 5, CENTER_3_VERTICAL = 6, LEFT_3 = 7, RIGHT_3 = 8, CENTER_3_HORIZONTAL = 9, NONE = 10
    };
    /// <summary>
    /// Last value returned by random_not_duplicate, shared by every caller and every range. It
    /// starts at 0, so a first call whose range holds 0 rerolls away from 0.
    /// </summary>
    static int last_random = 0;
    /// <summary>
    /// min <= random <= max
    /// </summary>
    public static int random(int min, int max)
    {
        // Range(int,int) excludes its upper bound, so this draws from min to max inclusive, each
        // value alike. Example: random(1,3) draws 1..3.
        int result = UnityEngine.Random.Range(min, max + 1);
        if (result > max)
        {
            result = max;
        }
        if (result < min)
        {
            result = min;
        }
        return result;
    }

    public static int random_not_duplicate(int min, int max)
    {
        int result = helper.random(min, max);
        // Rerolls until the draw differs from the previous result. The min < max test prevents an
        // endless loop when the range holds one value: with last_random 2,
        // random_not_duplicate(2,2) returns 2 at once.
        while (result == last_random && min < max)
        {
            result = random(min, max);
        }
        last_random = result;
        return result;
    }

    #endregion

    #region FUNC_VECTOR3
    public static Vector3 set_vector3_x(Vector3 v3, float x_new)
    {
        return new Vector3(x_new, v3.y, v3.z);
    }

    public static Vector3 set_vector3_y(Vector3 v3, float y_new)
    {
        return new Vector3(v3.x, y_new, v3.z);
    }

    public static Vector3 set_vector3_z(Vector3 v3, float z_new)
    {
        return new Vector3(v3.x, v3.y, z_new);
    }

    /// <summary>
    /// Treats the UI object's transform position as a screen point and sets z to 10, because
    /// ScreenToWorldPoint takes z as the distance in front of Camera.main.
    /// </summary>
    public static Vector3 screen_to_world_point_perspective(GameObject target_UI)
    {
        Vector3 ui_position = target_UI.transform.position;
        ui_position.z = 10;
        Vector3 result = Camera.main.ScreenToWorldPoint(ui_position);
        return result;
    }
    #endregion

    private const int CORNER_TOP_LEFT = 1;
    private const int CORNER_TOP_RIGHT = 2;
    private const int CORNER_BOTTOM_LEFT = 3;
    private const int CORNER_BOTTOM_RIGHT = 4;
    static int amount_pixed_border;
    /// <summary>
    /// Returns the center a sprite must have so that the chosen corner lands on corner_position,
    /// moving inward by half the world bounds size. Example: bounds 2x1 with top-left at (0,0)
    /// gives a center of (1,-0.5). An unknown corner returns corner_position unchanged. go needs a
    /// SpriteRenderer.
    /// </summary>
    private static Vector3 position_from_corner(GameObject go, Vector3 corner_position, int corner)
    {
        float height = Camera.main.orthographicSize * 1.0f;
        float width = Camera.main.aspect * height;

        Bounds bounds = go.GetComponent<SpriteRenderer>().bounds;
        Vector3 new_position = corner_position;
        switch (corner)
        {
            case CORNER_TOP_LEFT:
                //New position from top left
                new_position += new Vector3(bounds.size.x / 2, -bounds.size.y / 2, 0);
                break;

            case CORNER_TOP_RIGHT:
                //New position from top right
                new_position += new Vector3(-bounds.size.x / 2, -bounds.size.y / 2, 0);
                break;

            case CORNER_BOTTOM_LEFT:
                //New position from bottom left
                new_position += new Vector3(bounds.size.x / 2, bounds.size.y / 2, 0);
                break;

            case CORNER_BOTTOM_RIGHT:
                //New position from bottom right
                new_position += new Vector3(-bounds.size.x / 2, bounds.size.y / 2, 0);
                break;
            default:
                break;
        }

        return new_position;
    }

    public static Vector3 position_from_corner_top_left(GameObject gameObject, Vector3 corner_position)
    {
        return position_from_corner(gameObject, corner_position, CORNER_TOP_LEFT);
    }


    public static Vector3 position_from_corner_top_right(GameObject gameObject, Vector3 corner_position)
    {
        return position_from_corner(gameObject, corner_position, CORNER_TOP_RIGHT);
    }


    public static Vector3 position_from_corner_bottom_left(GameObject gameObject, Vector3 corner_position)
    {
        return position_from_corner(gameObject, corner_position, CORNER_BOTTOM_LEFT);
    }


    public static Vector3 position_from_corner_bottom_right(GameObject gameObject, Vector3 corner_position)
    {
        return position_from_corner(gameObject, corner_position, CORNER_BOTTOM_RIGHT);
    }



    /// <summary>
    /// The reverse of position_from_corner: starts at the transform position and moves outward by
    /// half the bounds size, keeping z. Example: at (0,0) with bounds 2x1, the top-right corner is
    /// (1,0.5).
    /// </summary>
    private static Vector3 get_corner(GameObject go, int corner)
    {
        float height = Camera.main.orthographicSize * 1.0f;
        float width = Camera.main.aspect * height;

        Bounds bounds = go.GetComponent<SpriteRenderer>().bounds;
        Vector3 new_position = go.transform.position;
        switch (corner)
        {
            case CORNER_TOP_LEFT:
                //New position from top left
                new_position += new Vector3((-bounds.size.x / 2), bounds.size.y / 2, 0);
                break;

            case CORNER_TOP_RIGHT:
                //New position from top right
                new_position += new Vector3((bounds.size.x / 2), +bounds.size.y / 2, 0);
                break;

            case CORNER_BOTTOM_LEFT:
                //New position from bottom left
                new_position += new Vector3((-bounds.size.x / 2), -bounds.size.y / 2, 0);
                break;

            case CORNER_BOTTOM_RIGHT:
                //New position from bottom right
                new_position += new Vector3(bounds.size.x / 2, -bounds.size.y / 2, 0);
                break;
            default:
                break;
        }

        return new_position;
    }


    public static Vector3 get_corner_top_left(GameObject go)
    {
        return (get_corner(go, CORNER_TOP_LEFT));
    }



    public static Vector3 get_corner_top_right(GameObject go)
    {
        return (get_corner(go, CORNER_TOP_RIGHT));
    }



    public static Vector3 get_corner_bottom_left(GameObject go)
    {
        return get_corner(go, CORNER_BOTTOM_LEFT);
    }


    /// <summary>
    /// Get bottom right position
    /// </summary>
    public static Vector3 get_corner_bottom_right(GameObject go)
    {
        return get_corner(go, CORNER_BOTTOM_RIGHT);
    }

    const int SHIFT_LEFT = 1;
    const int SHIFT_RIGHT = 2;
    const int SHIFT_TOP = 3;
    const int SHIFT_BOTTOM = 4;

    /// <summary>
    /// Moves along one axis by distance, where top means +y. A negative distance shifts the other
    /// way, and an unknown direction returns position as it is.
    /// </summary>
    private static Vector3 shift_object(Vector3 position, float distance, int direction)
    {
        switch (direction)
        {
            case SHIFT_LEFT:
                return new Vector3(position.x - distance, position.y, position.z);

            case SHIFT_RIGHT:
                return new Vector3(position.x + distance, position.y, position.z);

            case SHIFT_TOP:
                return new Vector3(position.x, position.y + distance, position.z);

            case SHIFT_BOTTOM:
                return new Vector3(position.x, position.y - distance, position.z);

            default:
                return position;
        }
    }


    public static Vector3 shift_position_left(Vector3 position, float distance)
    {
        return shift_object(position, distance, SHIFT_LEFT);
    }


    public static Vector3 shift_position_right(Vector3 position, float distance)
    {
        return shift_object(position, distance, SHIFT_RIGHT);
    }
    public static Vector3 shift_position_top(Vector3 position, float distance)
    {

        return shift_object(position, distance, SHIFT_TOP);
    }


    public static Vector3 shift_position_bottom(Vector3 position, float distance)
    {
        return shift_object(position, distance, SHIFT_BOTTOM);
    }
    #region 
    /// <summary>
    /// Scales by 10, rounds to a whole number and scales back: 2.46 becomes 24.6, then 25, then
    /// 2.5.
    /// </summary>
    public static float round_1_decimal(float f)
    {
        return Mathf.Round(f * 10.0f) / 10.0f;
    }

    /// <summary>
    /// Parses strings that ColorUtility.TryParseHtmlString accepts, such as the "#242522" used by
    /// image_helper.
    /// </summary>
    public static Color color_from_hex(string hex_color)
    {
        Color custom_color = Color.grey;
        ColorUtility.TryParseHtmlString(hex_color, out custom_color);
        return custom_color;
    }

    public static Color clone_color(Color source)
    {
        return new Color(source.r, source.g, source.b, source.a);
    }

    private static Color clone_color_full_alpha(Color source)
    {
        return new Color(source.r, source.g, source.b, 1f);
    }

    /// <summary>
    /// Sets alpha to 1 and keeps RGB. It changes the Image, or the Text only when there is no
    /// Image, then the first two Shadow components. Outline derives from Shadow, so the Outline and
    /// Shadow that image_helper adds are both reset.
    /// </summary>
    public static void reset_full_alpha(GameObject go)
    {
        if (go.GetComponent<Image>() != null)
        {
            go.GetComponent<Image>().color = clone_color_full_alpha(go.GetComponent<Image>().color);
        }
        else if (go.GetComponent<Text>() != null)
        {
            go.GetComponent<Text>().color = clone_color_full_alpha(go.GetComponent<Text>().color);
        }

        Shadow shadow_1 = (go.GetComponents<Shadow>().Length < 1) ? null : go.GetComponents<Shadow>()[0];
        Shadow shadow_2 = (go.GetComponents<Shadow>().Length < 2) ? null : go.GetComponents<Shadow>()[1];

        if (shadow_1 != null)
        {
            shadow_1.effectColor = clone_color_full_alpha(shadow_1.effectColor);
        }

        if (shadow_2 != null)
        {
            shadow_2.effectColor = clone_color_full_alpha(shadow_2.effectColor);
        }
    }

    /// <summary>
    /// Scans direct children only, not deeper descendants, and returns the first whose name matches
    /// exactly, or null.
    /// </summary>
    public static GameObject get_child(GameObject parent, string child_name)
    {
        for (int i = 0; i < parent.transform.childCount; i++)
        {
            if (parent.transform.GetChild(i).transform.name.Equals(child_name))
            {
                return parent.transform.GetChild(i).transform.gameObject;
            }
        }
        return null;
    }

    /// <summary>
    /// Works like get_child but matches a case-sensitive substring, so "btn" finds "close_btn". The
    /// first match in child order wins.
    /// </summary>
    public static GameObject get_child_contains(GameObject parent, string child_name)
    {
        for (int i = 0; i < parent.transform.childCount; i++)
        {
            if (parent.transform.GetChild(i).transform.name.Contains(child_name))
            {
                return parent.transform.GetChild(i).transform.gameObject;
            }
        }
        return null;
    }

    /// <summary>
    /// Brings a UI object to the front by cloning it as the last child of the same parent, which
    /// Unity UI draws over earlier siblings, then destroying the original. Callers must use the
    /// returned clone, because the old reference dies at the end of the frame. The name is copied
    /// back so lookups such as get_child still find it. go must have a parent.
    /// </summary>
    public static GameObject GUI_top(GameObject go)
    {
        GameObject result = UnityEngine.Object.Instantiate(go, go.transform.parent.transform);
        result.SetActive(true);
        result.name = go.name;

        UnityEngine.Object.Destroy(go);
        return result;
    }
    #endregion

    #region PLATFORM
    /// <summary>
    /// These platform flags are fixed values, not runtime checks. Because is_editor is false,
    /// LOG_EDITOR prints nothing.
    /// </summary>
    public static bool is_ios
    {
        get
        {
            return false;
        }
    }
    public static bool is_android
    {
        get
        {
            return true;
        }
    }

    public static bool is_editor
    {
        get
        {
            return false;
        }
    }

    /// <summary>
    /// Reads Build.MANUFACTURER and Build.MODEL through JNI. It is true only when the maker is
    /// amazon in any case and the model contains aft or kf in any case.
    /// </summary>
    public static bool is_amazon
    {
        get
        {
            AndroidJavaClass clazz = new AndroidJavaClass("android.os.Build");
            string manufacturer = clazz.GetStatic<string>("MANUFACTURER");
            string model = clazz.GetStatic<string>("MODEL");

            bool check_ok_1 = manufacturer.ToLower().Equals("Amazon".ToLower());
            bool check_ok_2 = model.ToLower().Contains("AFT".ToLower()) || model.ToLower().Contains("KF".ToLower());

            return check_ok_1 && check_ok_2;
        }
    }



    #endregion
    #region BASE64
    /// <summary>
    /// Encodes as UTF-8 and then Base64, so decode64(encode64(s)) gives back s. decode64 throws
    /// FormatException on text that is not valid Base64.
    /// </summary>
    public static string encode64(string inputText)
    {
        byte[] encodeText = System.Text.Encoding.UTF8.GetBytes(inputText);
        string returnText = System.Convert.ToBase64String(encodeText);
        return returnText;
    }

    public static string decode64(string encodedText)
    {
        byte[] decodedText = System.Convert.FromBase64String(encodedText);
        string returnText = System.Text.Encoding.UTF8.GetString(decodedText);
        return returnText;
    }
    #endregion

    public static void LOG_EDITOR(string log)
    {
        if (is_editor)
        {
            print(log);
        }
    }

    public static string format_thousand_space(int num)
    {
        return format_thousand_space((double)num);
    }

    /// <summary>
    /// Clones the invariant format because InvariantCulture's NumberFormatInfo is read-only. The
    /// "#,0" format groups by thousands and rounds to a whole number, so 1234567.8 gives "1 234
    /// 568".
    /// </summary>
    public static string format_thousand_space(double num)
    {
        NumberFormatInfo f = (NumberFormatInfo)CultureInfo.InvariantCulture.NumberFormat.Clone();
        f.NumberGroupSeparator = " ";

        string withSpaces = num.ToString("#,0", f);
        return withSpaces;
    }

    public static string format_short_money(int num)
    {
        return format_short_money((double)num);
    }

    //Root object of the scene's canvas
    public static GameObject GUI
    {
        // Throws NullReferenceException when no active Canvas exists, because FindObjectOfType
        // then returns null.
        get
        {
            return FindObjectOfType<Canvas>().gameObject;
        }
    }

    //Format string with money and x_decimal_point
    public static string format_short_money(double num, int amount_decimal = 1)
    {
        // Each tier divides by a power of 1000 and requires the rounded quotient to stay below
        // 1000, so a value that would print as 1000.0 moves up a tier. Example: 999600 fails the K
        // test (999.6 rounds to 1000) and prints "1.0M".
        double del_thousand = Math.Pow(1000, 1);
        double del_top = Math.Pow(1000, 2);
        double del_b = Math.Pow(1000, 3);
        double del_t = Math.Pow(1000, 4);
        double del_qua = Math.Pow(1000, 5);

        // Rounds to a whole number first, with Math.Round taking halves to even, so fractions
        // never reach the tiers.
        num = Math.Round(num);

        // Values below 10000 print whole with no suffix, and amount_decimal is not used: 9999
        // gives "9999", while 12345 gives "12.3K".
        if (num < del_thousand * 10 && Math.Round(num) < del_thousand * 10)
        {
            return num.ToString("F0");
        }

        if (num < del_top && Math.Round(num / del_thousand) < 1000)
        {
            return (num / del_thousand).ToString("F" + amount_decimal) + "K";
        }

        if (num < del_b && Math.Round(num / del_top) < 1000)
        {
            return (num / del_top).ToString("F" + amount_decimal) + "M";
        }

        if (num < del_t && Math.Round(num / del_b) < 1000)
        {
            return (num / del_b).ToString("F" + amount_decimal) + "B";
        }

        if (num < del_qua && Math.Round(num / del_t) < 1000)
        {
            return (num / del_t).ToString("F" + amount_decimal) + "T";
        }

        // Past T, the suffix is a letter from i+96 written twice. i=1 covers 1000^5 with "aa", so
        // 2e15 gives "2.0aa", and the letters run up to "zz" at 1000^30. Anything larger returns
        // "error".
        for (int i = 1; i <= 26; i++)
        {
            double alpha_current = Math.Pow(1000, i + 4);
            double alpha_next = Math.Pow(1000, i + 4 + 1);

            if (num < alpha_next && Math.Round(num / alpha_current) < 1000)
            {
                return (num / alpha_current).ToString("F" + amount_decimal) + Convert.ToChar(i + 96) + Convert.ToChar(i + 96);
            }
        }

        return "error";
    }
    #region CAPITALIZE
    /// <summary>
    /// Uses the current thread culture's TextInfo.ToTitleCase, so "hello world" becomes "Hello
    /// World", while words already in all capitals stay as they are.
    /// </summary>
    public static string Capitalize(string str)
    {
        return System.Threading.Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(str);
    }
    #endregion
}
