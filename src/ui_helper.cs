public class ui_helper {
    // Where a screen was opened from, for analytics.
    public enum PLACE { GARAGE }
}
