using System.Collections;

public class device {
    /// <summary>
    /// Starts the gift clock a frame later, on game_controller.
    /// </summary>
    public static void begin_async() {
        game_controller.Instance.StartCoroutine(gift_check());
    }

    static IEnumerator gift_check() {
        yield return null;
        game_controller.gift_check_server_time(home_GUI.Instance);
    }
}
