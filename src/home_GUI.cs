/*
 * Drives the home screen. Awake publishes Instance, and Start offers the welcome gift on the first
 * run. refresh then matches the VIP mark, the NO2 counter and the badge signs to saved state. The
 * other methods update single parts when called from elsewhere.
 */
using UnityEngine;
using UnityEngine.UI;

public class home_GUI : MonoBehaviour {
    public GameObject vip_obj, gift_btn, starter_btn, NO2_obj;
    public Text NO2_txt;

    public static home_GUI Instance { get; private set; }

    private void Awake() {
        Instance = this;
    }

    void Start() {
        // The welcome gift is offered once: on the first start.
        if (!first_bonus_GUI.is_first_bonus) {
            first_bonus_GUI.is_first_bonus = true;
            first_bonus_GUI.load();
        }
        refresh();
    }

    public void refresh() {
        vip_obj.SetActive(VIP_controller.is_bought);
        show_NO2(true);
        badge_sign_manager.refresh_sign(badge_sign.TYPE.ALL);
    }

    public void VIP_GUI_purchase_success() {
        vip_obj.SetActive(true);
        game_controller.NO2_refill_for_VIP();
        // The null check lets a purchase succeed when no VIP popup is open.
        if (vip_GUI.Instance != null) vip_GUI.Instance.close();
    }

    public void active_gift_btn() {
        gift_btn.SetActive(true);
    }

    public void show_starter_btn(bool is_show) {
        starter_btn.SetActive(is_show);
    }

    public void show_NO2(bool is_show) {
        NO2_obj.SetActive(is_show);
        // Shown as amount over maximum, for example 3 of 5 as "3/5".
        NO2_txt.text = game_controller.NO2_amount + "/" + game_controller.NO2_MAX_AMOUNT;
    }
}
