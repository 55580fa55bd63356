/*
 * Shows a one-time welcome bonus popup. The claimed flag is stored in PlayerPrefs as 1 or 0, and
 * get_bonus sets it, closes the popup, credits hard and soft balances split from 0.9, shows a
 * receive popup and saves 0.9 experience.
 */
using UnityEngine;

public class first_bonus_GUI : popup_core {
    public static bool is_first_bonus {
        get {
            return PlayerPrefs.GetInt("is_first_bonus aa", 0) == 1;
        }
        set {
            // The flag is stored as an int, and a missing key reads as 0, which means not yet
            // claimed.
            PlayerPrefs.SetInt("is_first_bonus aa", (value) ? 1 : 0);
        }
    }
    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }

    public void get_bonus() {
        is_first_bonus = true;
        close();

        // setting money
        var result_soft_hard = money_controller.split_hard_soft(0.9f, 0.9f);
        money_controller.balance_HARD += result_soft_hard.hard;
        money_controller.balance_SOFT += result_soft_hard.soft;

        receive_GUI_popup.load("Welcome gift from Lanvodex Game.", result_soft_hard.hard, 1, result_soft_hard.soft, 0, 60 * 60 * 6, 0.9f, result_soft_hard, false);
        money_controller.save_exp(0.9f);

        if (home_GUI.Instance != null) {
            home_GUI.Instance.refresh();
        }
    }

    public static void load() {
        // The popup is parented under share_GUI.Instance, so that object must already exist.
        var popup_obj = resources_controller_v1.load_prefab_CLONE("popup/first_bonus_GUI", share_GUI.Instance.transform, false);
        var popup = popup_obj.GetComponent<first_bonus_GUI>();
        popup.show(true);
    }
}
