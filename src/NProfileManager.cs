/// <summary>
/// The player's last played level and its score, for the leaderboard.
/// </summary>
public class NProfileManager {
    public static int currentLevel;
    public static int currentScoreLevel;
}
