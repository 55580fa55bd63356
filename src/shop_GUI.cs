using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The money bar. Its shown amounts start at the balances and change only through set_money_text,
/// so rewards rise on it as their effects land.
/// </summary>
public class shop_GUI : MonoBehaviour {
    public GameObject icon_gold, icon_coin, icon_exp;
    public Text hard_txt, soft_txt, exp_txt;

    public double hard_shown, soft_shown, exp_shown;

    public static shop_GUI Instance { get; private set; }

    private void Awake() {
        Instance = this;
        hard_shown = money_controller.balance_HARD;
        soft_shown = money_controller.balance_SOFT;
        exp_shown = money_controller.exp_usd * 24000f;
    }

    void Start() {
        // Makes the effect container before the first reward flies.
        effect_earning_controller.init_or_refresh();
        set_money_text(0, 0, 0);
    }

    public void set_money_text(double hard_add, double soft_add, double exp_add) {
        hard_shown += hard_add;
        soft_shown += soft_add;
        exp_shown += exp_add;
        hard_txt.text = helper.format_short_money(hard_shown);
        soft_txt.text = helper.format_short_money(soft_shown);
        exp_txt.text = helper.format_short_money(exp_shown);
    }

    /// <summary>
    /// Points the coin and exp icons and texts at another screen's (game over).
    /// </summary>
    public static void router_GUI(GameObject coin_icon, Text soft_txt, GameObject exp_icon, Text exp_txt) {
        Instance.icon_coin = coin_icon;
        Instance.soft_txt = soft_txt;
        Instance.icon_exp = exp_icon;
        Instance.exp_txt = exp_txt;
        Instance.set_money_text(0, 0, 0);
    }
}
