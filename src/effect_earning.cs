using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A reward icon that flies from a popup to the money bar, adds its part of the reward to the bar
/// as it lands, then deactivates (free for reuse by effect_earning_controller).
/// </summary>
public class effect_earning : MonoBehaviour {
    public enum TYPE { GOLD, COIN, EXP }
    public TYPE type;
    public int count_use;

    const int AMOUNT_EFFECT = 4;
    const float TIME_FLY = 0.6f;
    const float TIME_STAGGER = 0.1f;

    Vector3 position_from;
    GameObject target;
    double amount_add, amount_show;
    float time_fly, time_passed;

    public override string ToString() {
        return "effect_earning_" + type + "_" + count_use;
    }

    /// <summary>
    /// Flies a few effects from `from` to `to`, sharing `amount` among them; returns the seconds
    /// until the last one lands.
    /// </summary>
    public static float spawn_GUI(TYPE type, GameObject from, GameObject to, double amount, float amount_usd) {
        effect_earning_controller.init_or_refresh();
        List<GameObject> list = effect_earning_controller.Instance.get_list_new_or_reuse_effect_earning(type, AMOUNT_EFFECT, "effect/effect_earning_" + type);

        double part = amount / list.Count;
        for (int i = 0; i < list.Count; i++) {
            effect_earning e = list[i].GetComponent<effect_earning>();
            bool is_last = i == list.Count - 1;
            e.position_from = from.transform.position;
            e.target = to;
            // The last one takes the remainder, so the parts add up to amount, and shows the total.
            e.amount_add = is_last ? amount - part * (list.Count - 1) : part;
            e.amount_show = is_last ? amount : 0;
            e.time_fly = TIME_FLY + i * TIME_STAGGER;
            e.time_passed = 0;
            e.transform.position = e.position_from;
            e.gameObject.SetActive(true);
        }
        return TIME_FLY + (list.Count - 1) * TIME_STAGGER;
    }

    void Update() {
        time_passed += Time.unscaledDeltaTime;
        float t = time_passed / time_fly;
        if (t < 1) {
            transform.position = position_from + (target.transform.position - position_from) * t;
            return;
        }
        transform.position = target.transform.position;
        land();
    }

    void land() {
        shop_GUI.Instance.set_money_text(type == TYPE.GOLD ? amount_add : 0, type == TYPE.COIN ? amount_add : 0, type == TYPE.EXP ? amount_add : 0);
        if (amount_show > 0) {
            GameObject text = effect_earning_controller.Instance.get_effect_text();
            text.GetComponent<effect_coins_text>().show("+" + helper.format_short_money(amount_show), transform.position);
        }
        gameObject.SetActive(false);
    }
}
