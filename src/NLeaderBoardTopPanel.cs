using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the level and the player's score; the leaderboard server is not here.
/// </summary>
public class NLeaderBoardTopPanel : MonoBehaviour {
    public Text level_txt, score_txt;

    public static NLeaderBoardTopPanel Instance { get; private set; }

    private void Awake() {
        Instance = this;
    }

    public void Show(int level) {
        gameObject.SetActive(true);
        level_txt.text = "LEVEL " + level;
        score_txt.text = NProfileManager.currentScoreLevel.ToString();
    }
}
