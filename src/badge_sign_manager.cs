using System.Collections.Generic;

public class badge_sign_manager {
    // The live signs; each adds itself in Awake and leaves in OnDestroy.
    public static List<badge_sign> list_sign = new List<badge_sign>();

    /// <summary>
    /// Shows or hides the marker of each live sign of that type (ALL: every one) by its rule.
    /// </summary>
    public static void refresh_sign(badge_sign.TYPE type) {
        list_sign.RemoveAll(s => s == null);
        foreach (badge_sign s in list_sign) {
            if (type == badge_sign.TYPE.ALL || s.type == type) s.refresh();
        }
    }
}
