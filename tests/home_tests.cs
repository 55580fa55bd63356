/*
 * Runs the Home scene through the test host to check rewards, popups, ads, store purchases, links,
 * level bonuses and language choice. Each test sets static state such as balances, exp or ad
 * readiness, loads Home, then clicks buttons or calls controller methods and reads labels,
 * money_controller fields and printed output. Exp is shown as exp_usd times 24000: 0.9 shows 21.6K
 * and 0.1 shows 2400.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class home_tests : game_test
{
    static bool shown(string name) { return find(name) != null; }

    [Fact]
    public void welcome_gift_pays_gems_coins_and_exp_and_is_not_offered_again()
    {
        // Home is loaded without home_later_start, so the welcome gift is still offered; taking it
        // sets is_first_bonus, which keeps the gift away on the next load.
        load("Home");
        find("first_bonus_GUI").GetComponent<first_bonus_GUI>().get_bonus();
        run(0.1f);
        Assert.False(shown("first_bonus_GUI"));
        Assert.Equal(81f, money_controller.balance_HARD, 3);
        Assert.Equal(900, money_controller.balance_SOFT, 2);
        Assert.Equal(0.9f, money_controller.exp_usd, 4);
        Assert.Equal("Welcome gift from Lanvodex Game.", text("message_txt"));
        Assert.Equal("81", text("gold_amount_txt"));
        Assert.Equal("900", text("coin_amount_txt"));
        Assert.Equal("21.6K", text("exp_amount_txt"));
        Assert.True(first_bonus_GUI.is_first_bonus);

        load("Home");
        Assert.False(shown("first_bonus_GUI"));
    }

    [Fact]
    public void collecting_reward_flies_effects_to_money_bar_then_closes_after_last()
    {
        home_later_start();
        receive_GUI_popup.load("gift", 81, 1, 900, 0, 21600, 0.9f, money_controller.split_hard_soft(0.9f, 0.9f), false);
        run(0.2f);
        // After ok both buttons vanish at once while the shown gems still read 0; at 0.9 s they
        // are partway as effects land, and by 1.4 s all labels show the full amounts and the popup
        // has closed.
        click("ok_btn");
        Assert.False(shown("ok_btn"));
        Assert.False(shown("close_btn"));
        Assert.Equal("0", text("hard_txt"));
        run(0.7f);
        Assert.InRange(int.Parse(text("hard_txt")), 1, 80);
        Assert.True(shown("receive_GUI"));
        run(0.5f);
        Assert.Equal("81", text("hard_txt"));
        Assert.Equal("900", text("soft_txt"));
        Assert.Equal("21.6K", text("exp_txt"));
        Assert.False(shown("receive_GUI"));
    }

    [Fact]
    public void reward_sound_is_low_shine_for_gold_0_high_for_other_gold_else_coins_x3()
    {
        home_later_start();
        receive_GUI_popup.load("a", 10, 0);
        run(0.3f);
        receive_GUI_popup.load("b", 10, 1, 5, 0);
        run(0.3f);
        receive_GUI_popup.load("c", 0, -1, 5, 0);
        run(0.3f);
        // Second argument 0 gives the low shine, 1 the high shine, and a popup with no gold plays
        // coins three times; exactly three sound lines means no popup played another.
        int low = output.IndexOf("sound: gold_shin_low x1"), high = output.IndexOf("sound: gold_shin_high x1");
        Assert.True(0 <= low && low < high && high < output.IndexOf("sound: coin_earning_one x3"));
        Assert.Equal(3, output.Split("sound:").Length - 1);
    }

    [Fact]
    public void video_button_pays_soft_reward_at_current_rate()
    {
        home_later_start();
        money_controller.save_exp(0.5f);
        // At exp 0.5 the video pays 1200 coins and 0.1 exp, shown as 2400, with no gold group.
        run(2.1f);
        click("video_btn_sign");
        Assert.Contains("Advertisement: shows video", output);
        Assert.Equal(1200, money_controller.balance_SOFT, 2);
        Assert.Equal(0.6f, money_controller.exp_usd, 4);
        Assert.Equal("Reward Video", text("message_txt"));
        Assert.Equal("1200", text("coin_amount_txt"));
        Assert.Equal("2400", text("exp_amount_txt"));
        Assert.False(shown("gold_group"));
        run(0.1f);
        click("close_btn");
        run(1.2f);
        Assert.Equal("1200", text("soft_txt"));
        Assert.False(shown("receive_GUI"));
    }

    [Fact]
    public void popup_video_button_shows_only_with_home_one_and_pays_hard_reward()
    {
        // Advertisement.ready is static and shared across tests, so the finally block restores it
        // even when an assert fails.
        Advertisement.ready = false;
        try
        {
            home_later_start();
            money_controller.save_exp(0.5f);
            var popup = new GameObject("popup");
            popup.transform.SetParent(share_GUI.Instance.transform);
            var button = new GameObject("popup_video_btn");
            button.AddComponent<Button>();
            button.transform.SetParent(popup.transform);
            video_btn_popup_obj.init(popup, button, true);
            run(2.5f);
            // With ads not ready the button stays hidden after 2.5 s; it appears within 2.1 s once
            // they are.
            Assert.False(button.activeSelf);

            Advertisement.ready = true;
            run(2.1f);
            Assert.True(button.activeSelf);
            click("popup_video_btn");
            // This video also pays gems: 5 gems and 600 coins, half the home video's 1200, logged
            // as a HARD bonus.
            Assert.Equal(5f, money_controller.balance_HARD, 3);
            Assert.Equal(600, money_controller.balance_SOFT, 2);
            Assert.Equal(0.6f, money_controller.exp_usd, 4);
            Assert.Equal("Reward Video", text("message_txt"));
            Assert.Equal("5", text("gold_amount_txt"));
            Assert.Equal("600", text("coin_amount_txt"));
            Assert.Contains("analytics: video/bonus/HARD", output);
        }
        finally { Advertisement.ready = true; }
    }

    [Fact]
    public void interstitial_is_shown_and_counted_until_ads_removed_or_vip()
    {
        home_later_start();
        var gc = game_controller.Instance;
        int count = game_controller.count_interstitial + 1;
        gc.show_ads_interstitial();
        Assert.Contains("InterstitialAd: shows", output);
        Assert.Equal(count, game_controller.count_interstitial);
        load("Home");
        Assert.Equal("1.0(" + count + ")", text("version_txt"));
        Assert.Equal("1.0 (" + count + ")", text("version"));

        // VIP, then ads removal, each block the interstitial, so the count stays and two blocked
        // events are logged; with ads removed version_txt shows 99.
        VIP_controller.is_bought = true;
        gc.show_ads_interstitial();
        money_controller.is_remove_ads = true;
        VIP_controller.is_bought = false;
        gc.show_ads_interstitial();
        Assert.Equal(count, game_controller.count_interstitial);
        Assert.Equal(2, output.Split("analytics: interstitial/blocked/").Length - 1);
        load("Home");
        Assert.Equal("1.0(99)", text("version_txt"));
    }

    [Fact]
    public void links_print_addresses_and_log_events()
    {
        home_later_start();
        var gc = game_controller.Instance;
        // Each link prints its OpenURL line; more_game, rate and like also log analytics, and
        // rate's event carries GameManager.count_play_finish.
        gc.more_game();
        gc.rate();
        gc.like();
        gc.youtube();
        vip_GUI.load();
        vip_GUI.Instance.privacy_policy();
        vip_GUI.Instance.tearms_of_service();
        foreach (var line in new[] {
            "OpenURL: http://play.google.com/store/apps/dev?id=0000000000000000000", "analytics: more_game//",
            "OpenURL: https://play.google.com/store/apps/details?id=com.example.racing",
            "analytics: rate/" + GameManager.count_play_finish + "/",
            "OpenURL: https://www.facebook.com/000000000000000", "analytics: like//",
            "OpenURL: https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID",
            "OpenURL: http://203.0.113.10/app/privacy.html", "OpenURL: http://203.0.113.10/app/Term.html" })
            Assert.Contains(line, output);
    }

    [Fact]
    public void ask_popup_yes_runs_callback_no_only_closes_gate_runs_and_removed_ads_opens()
    {
        home_later_start();
        var gc = game_controller.Instance;
        int yes = 0;
        // yes runs the callback once and closes; no closes without running it. The gate runs its
        // callback at once here, and the removed-ads popup goes under home_GUI.
        gc.show_ask_popup("Unlock car?", 5000, null, () => yes++);
        Assert.Equal("Unlock car?", text("message_txt"));
        Assert.Equal("5000", text("price_txt"));
        click("yes_btn");
        Assert.Equal(1, yes);
        Assert.False(shown("ask_popup"));
        gc.show_ask_popup("Unlock car?", 5000, null, () => yes++);
        click("no_btn");
        Assert.Equal(1, yes);
        Assert.False(shown("ask_popup"));

        bool gate = false;
        gc.show_parental_gates_popup("store", () => gate = true);
        Assert.True(gate);
        gc.show_removed_ads_popup();
        Assert.Same(home_GUI.Instance.transform, find("ads_remove_popup").transform.parent);
    }

    [Fact]
    public void level_popup_shows_level_up_once_and_collect_pays_owed_gems_once()
    {
        home_later_start();
        money_controller.save_exp(0.9f);
        level_GUI.load();
        run(0.2f);
        Assert.Equal("LEVEL 1", text("level_txt"));
        Assert.Equal("+120%", text("percent_txt"));
        Assert.Equal("+100%", text("percent_old_txt"));
        Assert.Equal("(NEXT: +140%)", text("next_percent_txt"));
        Assert.Equal("NEED MORE 26.4K", text("need_txt"));
        // 0.4 / 1.5 and NEED MORE 26.4K, which is 1.1 exp times 24000, fit a level running from
        // 0.5 to 2.0 exp.
        Assert.Equal(0.4f / 1.5f, find("exp_progress_bar").GetComponent<Scrollbar>().size, 3);
        Assert.True(shown("level_up_img") && shown("strike_img"));
        Assert.Equal("10", text("amount_bonus_txt"));
        // collect records level 1 in last_level_bonus, so after reopening neither the level-up
        // marks nor the collect container return.
        click("collect_btn");
        Assert.False(shown("collect_container"));
        Assert.Equal(10f, money_controller.balance_HARD, 3);
        Assert.Equal(1, money_controller.last_level_bonus);
        Assert.Equal("LEVEL UP BONUS", text("message_txt"));
        Assert.Equal("10", text("gold_amount_txt"));

        level_GUI.close_static();
        level_GUI.load();
        run(0.2f);
        Assert.Equal("LEVEL 1", text("level_txt"));
        Assert.False(shown("level_up_img") || shown("strike_img") || shown("percent_old_txt"));
        Assert.False(shown("collect_container"));
    }

    [Fact]
    public void vip_popup_shows_offer_unpaid_buy_changes_nothing_paid_buy_makes_vip()
    {
        home_later_start();
        vip_GUI.load();
        run(0.1f);
        Assert.Equal("DAILY GIFT X5", text("daily_gift_soft_txt"));
        Assert.Equal("DAILY GIFT X2", text("daily_gift_hard_txt"));
        Assert.Equal("$4.99/month", text("price_txt"));
        click("buy_btn");
        Assert.Contains("IAP: purchase of vip_5_usd_month failed", output);
        Assert.False(VIP_controller.is_bought || money_controller.is_remove_ads);
        Assert.True(shown("vip_GUI"));
        Assert.False(shown("vip_obj"));

        // After answer_next_paid_for_tests the next buy is paid: VIP and ads removal are set, the
        // VIP popup closes and NO2_amount becomes 5, shown as 5/2.
        StoreController.answer_next_paid_for_tests();
        click("buy_btn");
        Assert.True(VIP_controller.is_bought && money_controller.is_remove_ads);
        Assert.True(shown("ads_remove_popup"));
        Assert.True(shown("vip_obj"));
        Assert.False(shown("vip_GUI"));
        Assert.Equal(5, game_controller.NO2_amount);
        Assert.Equal("5/2", text("NO2_txt"));
    }

    [Fact]
    public void help_tutorial_closes_help_and_opens_tutorial()
    {
        home_later_start();
        help_GUI.load();
        run(0.1f);
        find("help_GUI").GetComponent<help_GUI>().tutorial_event();
        Assert.False(shown("help_GUI"));
        Assert.True(shown("tutorial_GUI"));
    }

    [Fact]
    public void money_unit_reads_and_adds_to_coins()
    {
        home_later_start();
        var gc = game_controller.Instance;
        money_controller.balance_SOFT = 250;
        Assert.Equal(250, gc.get_money_unit());
        // The first value goes to the coin balance and the second to exp: 250 + 100 = 350.
        gc.set_money_unit(100, 0.01f);
        Assert.Equal(350, gc.get_money_unit(), 6);
        Assert.Equal(0.01f, money_controller.exp_usd, 5);
    }

    [Fact]
    public void language_is_saved_choice_else_known_system_language_else_english()
    {
        // German is picked from the system language when nothing is saved; Thai falls back to
        // English, and a saved SETTING_LANGUAGE wins over the system language.
        Application.systemLanguage = SystemLanguage.German;
        home_later_start();
        Assert.Equal("German", string_localized.language_selected);
        run(2.1f);
        click("video_btn_sign");
        Assert.Equal("Belohnung Video", text("message_txt"));
        Assert.Equal("Toll!", string_localized.great_());
        Assert.Equal("Gut gespielt", string_localized.well_played());
        Assert.Equal("Mein Punktestand", string_localized.my_score());

        Application.systemLanguage = SystemLanguage.Thai;
        string_localized.LANGUAGE_INIT();
        Assert.Equal("English", string_localized.language_selected);
        Assert.Equal("Best score", string_localized.best_score());

        PlayerPrefs.SetString("SETTING_LANGUAGE", "Japanese");
        string_localized.LANGUAGE_INIT();
        Assert.Equal("報酬", string_localized.reward());
    }
}
