/// <summary>
/// The share text: game_over_GUI.load sets it, ShareScreenshot is handed it.
/// </summary>
public class social_share_GUI {
    public static string share_txt = string.Empty;

    public static string GetMessage() {
        return share_txt;
    }
}
