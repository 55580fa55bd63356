using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Balances, exp and levels, kept in PlayerPrefs. Exp is kept in USD and shown as usd x 24000.
/// </summary>
public class money_controller {
    public const double RATE_USD_SOFT_CURRENCY = 10000; // coins per USD
    const float RATE_USD_HARD_CURRENCY = 100; // gems per USD
    const int GEMS_PER_LEVEL_UP = 10;

    public static product_obj product_5_usd_vip = new product_obj("vip_5_usd_month", "$4.99");

    /// <summary>
    /// Row i is level i: gain_percent 1 + 0.2 i, reached at 0.5 i^2 USD of exp.
    /// </summary>
    public static List<level_data> list_levels_data = make_levels_data();

    static List<level_data> make_levels_data() {
        var list = new List<level_data>();
        for (int i = 0; i <= 30; i++) {
            list.Add(new level_data { level = i, gain_percent = 1 + 0.2f * i, usd = 0.5f * i * i });
        }
        return list;
    }

    // Coins are a double, stored as a string.
    public static double balance_SOFT {
        get { return double.Parse(PlayerPrefs.GetString("balance_SOFT", "0"), CultureInfo.InvariantCulture); }
        set { PlayerPrefs.SetString("balance_SOFT", value.ToString("R", CultureInfo.InvariantCulture)); }
    }

    public static float balance_HARD {
        get { return PlayerPrefs.GetFloat("balance_HARD", 0); }
        set { PlayerPrefs.SetFloat("balance_HARD", value); }
    }

    public static bool is_remove_ads {
        get { return PlayerPrefs.GetInt("is_remove_ads", 0) == 1; }
        set { PlayerPrefs.SetInt("is_remove_ads", (value) ? 1 : 0); }
    }

    public static float exp_usd {
        get { return PlayerPrefs.GetFloat("exp_usd", 0); }
    }

    public static void save_exp(float usd) {
        PlayerPrefs.SetFloat("exp_usd", exp_usd + usd);
    }

    // The highest row that the saved exp reaches.
    public static level_data level_CURRENT {
        get {
            level_data current = list_levels_data[0];
            foreach (level_data l in list_levels_data) {
                if (exp_usd >= l.usd) current = l;
            }
            return current;
        }
    }

    public static level_data level_next {
        get { return list_levels_data[Math.Min(level_CURRENT.level + 1, list_levels_data.Count - 1)]; }
    }

    public static float current_level_percent {
        get {
            float range = level_next.usd - level_CURRENT.usd;
            return range > 0 ? (exp_usd - level_CURRENT.usd) / range : 1f;
        }
    }

    public static float current_level_remain_usd {
        get { return Math.Max(0, level_next.usd - exp_usd); }
    }

    public static double RATE_usd_SOFT_currency_with_coin_gain() {
        return RATE_USD_SOFT_CURRENCY * level_CURRENT.gain_percent;
    }

    /// <summary>
    /// percent_hard of usd goes to gems, the rest to coins at the current rate.
    /// </summary>
    public static usd_split split_hard_soft(float usd, float percent_hard = 0.5f) {
        usd_split us = new usd_split();
        us.usd_for_hard = usd * percent_hard;
        us.usd_for_soft = usd - us.usd_for_hard;
        us.hard = Mathf.Round(us.usd_for_hard * RATE_USD_HARD_CURRENCY);
        us.soft = us.usd_for_soft * RATE_usd_SOFT_currency_with_coin_gain();
        return us;
    }

    // Adds coins; usd_spend, the coins' worth in USD, counts as exp.
    public static void set_money_unit(double add, float usd_spend) {
        balance_SOFT += add;
        save_exp(usd_spend);
    }

    // The gain percent last shown by the level popup; starts at level 0's.
    public static float last_view_gain_percent {
        get { return PlayerPrefs.GetFloat("last_view_gain_percent", list_levels_data[0].gain_percent); }
        set { PlayerPrefs.SetFloat("last_view_gain_percent", value); }
    }

    public static bool is_view_level_up {
        get { return last_view_gain_percent >= level_CURRENT.gain_percent; }
    }

    // The level whose bonus was last collected.
    public static int last_level_bonus {
        get { return PlayerPrefs.GetInt("last_level_bonus", 0); }
        set { PlayerPrefs.SetInt("last_level_bonus", value); }
    }

    // Gems owed for the levels reached since last_level_bonus.
    public static int amount_bonus_level_up {
        get { return Math.Max(0, level_CURRENT.level - last_level_bonus) * GEMS_PER_LEVEL_UP; }
    }
}
