using System;

public class daily_reward_v2 : popup_core {
    // The time the gift clock counts from.
    public static DateTime server_time;

    public static daily_reward_v2 Instance { get; private set; }

    private void Awake() {
        Instance = this;
    }

    public static void set_server_time(DateTime time) {
        server_time = time;
    }
}
