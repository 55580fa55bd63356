/*
 * Exercises the garage, car upgrades, nitro, race results and game-over flows through game_test.
 * Each test seeds PlayerPrefs and static controller fields, then starts home with home_later_start
 * and, where needed, loads a level. It then drives UI and game calls and checks labels, balances,
 * saved keys and logged sound and analytics lines. The helpers open_upgrades, badge and race_over
 * hold the setup that several tests repeat. Static values such as balance_SOFT and
 * selected_vehicle are set before home_later_start runs.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class race_tests : game_test
{
    /// <summary>
    /// Seeds the coin balance and the selected car (index 0 unless given) before home starts, then
    /// shows the upgrade panel and returns the UpgradeCar singleton for the caller to drive.
    /// </summary>
    static UpgradeCar open_upgrades(double coins, int car = 0)
    {
        money_controller.balance_SOFT = coins;
        vehicle_selector.selected_vehicle = car;
        home_later_start();
        HomeManager.Instance.upgradeCarPanel.SetActive(true);
        return UpgradeCar.Instance;
    }

    /// <summary>
    /// True when the upgrade button at index i carries a badge_sign component; the badge tests use
    /// it to find the one marked button.
    /// </summary>
    static bool badge(UpgradeCar up, int i) { return up.upgrade_btn[i].GetComponent<badge_sign>() != null; }

    /// <summary>
    /// Builds a finished run on Level1 with reset_data(2000), which gives the track length (500 of
    /// 2000 is 25 percent below). BestDistance1 is stored first so save_best_distance can compare
    /// distance against it. win takes the success path with 2 stars, otherwise the out-of-fuel
    /// failure.
    /// </summary>
    static game_over_GUI race_over(int best, int distance, bool win)
    {
        PlayerPrefs.SetInt("BestDistance1", best);
        GameManager.selected_level = 1;
        home_later_start();
        load("Level1");
        game_play_controller.reset_data(2000);
        game_play_controller.distance = distance;
        game_play_controller.save_best_distance();
        if (win) game_controller.Instance.game_over_success(distance, 2);
        else game_controller.Instance.game_over_failed("out of fuel", distance, 1);
        return game_over_GUI.Instance;
    }

    [Fact]
    public void garage_shows_lock_with_price_or_level_and_unlock_follows_coins()
    {
        // Owning Car1 and holding 0.5 experience with 15000 coins puts slot 1 unlocked, slot 2
        // priced in coins and slots 3 and 5 behind level gates.
        PlayerPrefs.SetInt("Car1", 1);
        money_controller.save_exp(0.5f);
        money_controller.balance_SOFT = 15000;
        home_later_start();
        HomeManager.Instance.vehiclePanel.SetActive(true);
        run(0.1f);
        var slot = garage_selector_GUI.Instance._item;
        // Looks for the named child beside the lock mask and, failing that, under the mask's first
        // child, then reports whether it is active.
        System.Func<int, string, bool> on = (i, n) => (helper.get_child(slot[i].lockMask.transform.parent.gameObject, n)
            ?? helper.get_child(slot[i].lockMask.transform.GetChild(0).gameObject, n)).activeSelf;
        Assert.False(slot[1].lockMask.gameObject.activeSelf);
        Assert.False(slot[1].mapPrice.gameObject.activeSelf);
        Assert.True(on(1, "car") && !on(1, "car (1)"));
        Assert.Equal("14.0K", slot[2].mapPrice.text);
        Assert.True(slot[2].lockMask.gameObject.activeSelf && on(2, "unit_img") && !on(2, "level_img") && on(2, "car (1)") && !on(2, "car"));
        Assert.Equal("LEVEL 3", slot[3].mapPrice.text);
        Assert.True(on(3, "level_img") && !on(3, "unit_img"));
        Assert.Equal("LEVEL 6", slot[5].mapPrice.text);
        // Slot 2 costs 14.0K against 15000 coins, so it is unlockable; slot 3 is level-gated and
        // slot 1 is already owned, so neither is.
        Assert.True(garage_selector_GUI.is_available_for_unlock(2));
        Assert.False(garage_selector_GUI.is_available_for_unlock(3));
        Assert.False(garage_selector_GUI.is_available_for_unlock(1));

        // More experience relabels the gates: slot 5 turns from LEVEL 6 into a 110.0K price, and
        // slot 6 now asks for level 7.
        money_controller.save_exp(12f);
        garage_selector_GUI.Instance.LoadItemInfor();
        Assert.Equal("110.0K", slot[5].mapPrice.text);
        Assert.Equal("LEVEL 7", slot[6].mapPrice.text);

        // With Car0 also owned, unlock-all holds at 15000 coins and fails once the balance drops
        // to 5000.
        PlayerPrefs.SetInt("Car0", 1);
        Assert.True(garage_selector_GUI.is_available_for_unlock_all);
        money_controller.balance_SOFT = 5000;
        Assert.False(garage_selector_GUI.is_available_for_unlock_all);
    }

    [Fact]
    public void upgrade_charges_the_selected_cars_price_and_raises_the_level()
    {
        // Car 2 starts with Speed at 3, which is why the second entry reads "+4" while the others
        // read "+1"; each stat has its own price.
        PlayerPrefs.SetInt("Speed2", 3);
        var up = open_upgrades(5000, 2);
        Assert.Equal(new[] { "+1", "+4", "+1", "+1" }, up._item.Select(i => i.levelInfo.text));
        Assert.Equal(new[] { "1400", "2240", "980", "840" }, new[] { up.price_txt_1, up.price_txt_2, up.price_txt_3, up.price_txt_4 }.Select(t => t.text));
        Assert.Equal("5000", text("soft_txt"));
        // Buying the first stat charges its shown 1400: 5000 - 1400 = 3600. The level moves from
        // +1 to +2, the next price doubles to 2800, the coin label follows, and Engine2 is saved
        // as 1.
        up.choose_and_upgrade(0);
        Assert.Equal(3600, money_controller.balance_SOFT, 3);
        Assert.Equal("+2", up._item[0].levelInfo.text);
        Assert.Equal("2800", up.price_txt_1.text);
        Assert.Equal("3600", text("soft_txt"));
        Assert.Contains("sound: upgrade x1", output);
        Assert.Equal(1, PlayerPrefs.GetInt("Engine2"));
    }

    [Fact]
    public void upgrade_short_of_coins_opens_shop_and_last_step_completes_once()
    {
        // Fuel0 at 8 shows "+9" on the fourth button, one step below the top level "+10".
        PlayerPrefs.SetInt("Fuel0", 8);
        var up = open_upgrades(100);
        // With 100 coins the second stat is unaffordable, so the purchase opens the IAP panel and
        // leaves the balance and the level unchanged.
        up.choose_and_upgrade(1);
        Assert.True(HomeManager.Instance.IAPPanel.activeSelf);
        Assert.Equal(100, money_controller.balance_SOFT, 3);
        Assert.Equal("+1", up._item[1].levelInfo.text);

        money_controller.balance_SOFT = 10000;
        // The last fuel step costs 5400 (10000 to 4600), then shows Completed with the check image
        // and hides the button.
        up.choose_and_upgrade(3);
        Assert.Equal(4600, money_controller.balance_SOFT, 3);
        Assert.Equal("+10", up._item[3].levelInfo.text);
        Assert.Equal("Completed", up.price_txt_4.text);
        Assert.True(up.check_img_4.activeSelf);
        Assert.False(up.upgrade_btn[3].activeSelf);
        // A repeat at the top level charges nothing, and counting the "sound: upgrade" splits
        // proves only one upgrade sound was played.
        up.choose_and_upgrade(3);
        Assert.Equal(4600, money_controller.balance_SOFT, 3);
        Assert.Equal(1, output.Split("sound: upgrade").Length - 1);
    }

    [Fact]
    public void upgrade_badge_sits_on_one_button_and_borders_follow_levels()
    {
        // In every case checked, the badge sits on the first button with the lowest level. Engine
        // at 4 puts it on index 1. Speed at 9 then moves it to index 2, and Engine back at 0 moves
        // it to index 0.
        PlayerPrefs.SetInt("Engine0", 4);
        var up = open_upgrades(1e6);
        Assert.True(badge(up, 1));
        Assert.False(badge(up, 0) || badge(up, 2) || badge(up, 3));
        // The rotating border is off at Engine level 4 and on at level 5. Border alpha and icon
        // scale grow with level: 0x99/255 and 0.88 at level 5, against 0x1A/255 and 0.73 for an
        // untouched stat.
        Assert.False(up._item[0]._border.GetComponent<rotation>().enabled);
        up.choose_and_upgrade(0);
        Assert.True(up._item[0]._border.GetComponent<rotation>().enabled);
        Assert.Equal(0x99 / 255f, up._item[0]._border.color.a, 3);
        Assert.Equal(0.88f, up._item[0].icon.transform.localScale.x, 3);
        Assert.Equal(0x1A / 255f, up._item[1]._border.color.a, 3);
        Assert.Equal(0.73f, up._item[1].icon.transform.localScale.x, 3);

        PlayerPrefs.SetInt("Speed0", 9);
        up.update_UI();
        Assert.True(badge(up, 2));
        Assert.False(badge(up, 0) || badge(up, 1) || badge(up, 3));
        PlayerPrefs.SetInt("Engine0", 0);
        up.update_UI();
        Assert.True(badge(up, 0));
        // With no coins no button is badged, even though levels still differ.
        money_controller.balance_SOFT = 0;
        up.update_UI();
        Assert.DoesNotContain(Enumerable.Range(0, 4), i => badge(up, i));
    }

    [Fact]
    public void upgrade_availability_counts_unlocked_cars_and_restores_the_selection()
    {
        // Car 2 is selected but no owned car counts as upgradable. Owning Car4 makes it true
        // without changing the selection, and maxing all four Car4 stats at 9 makes it false
        // again.
        open_upgrades(1e6, 2);
        Assert.False(UpgradeCar.is_available_for_upgrade);
        PlayerPrefs.SetInt("Car4", 1);
        Assert.True(UpgradeCar.is_available_for_upgrade);
        Assert.Equal(2, vehicle_selector.selected_vehicle);
        foreach (var k in new[] { "Engine4", "Speed4", "Suspension4", "Fuel4" }) PlayerPrefs.SetInt(k, 9);
        Assert.False(UpgradeCar.is_available_for_upgrade);
    }

    [Fact]
    public void start_game_loads_the_selected_level_with_sound_loading_and_analytics()
    {
        GameManager.selected_level = 2;
        vehicle_selector.selected_vehicle = 1;
        home_later_start();
        // is_fist_time_play stays true until play is pressed. The loading screen appears before
        // the Level2 scene, and the engine sound and the level and vehicle analytics are logged.
        Assert.True(UpgradeCar.is_fist_time_play);
        click("play_btn");
        run(0.1f);
        Assert.NotNull(find("loading_GUI"));
        run(0.1f);
        Assert.Equal("Level2", SceneManager.GetActiveScene().name);
        Assert.Contains("sound: car_engine", output);
        Assert.Contains("analytics: play/level/2", output);
        Assert.Contains("analytics: play/vehicle/1", output);
        Assert.False(UpgradeCar.is_fist_time_play);
    }

    [Fact]
    public void race_result_reports_percent_and_score_and_records_per_level()
    {
        // With track length 2000, distance 500 is 0.25 complete. Saving it sets a new record, and
        // the profile and labels show level 4 for selected level 3 and a score of 500.
        GameManager.selected_level = 3;
        home_later_start();
        load("Level3");
        game_play_controller.reset_data(2000);
        game_play_controller.distance = 500;
        Assert.Equal(0.25f, game_play_controller.percent_complete, 4);
        game_play_controller.save_best_distance();
        Assert.True(game_play_controller.is_new_record);
        Assert.Equal(4, NProfileManager.currentLevel);
        Assert.Equal(500, NProfileManager.currentScoreLevel);
        Assert.Equal("LEVEL 4", text("level_txt"));
        Assert.Equal("500", text("score_txt"));

        // Saving the same or a lower distance is not a record and keeps BestDistance3 at 500.
        // Level 4 has no stored best, so the same 500 counts as a record there. reset_data clears
        // both the flag and the distance.
        game_play_controller.save_best_distance();
        Assert.False(game_play_controller.is_new_record);
        game_play_controller.distance = 400;
        game_play_controller.save_best_distance();
        Assert.False(game_play_controller.is_new_record);
        Assert.Equal(500, PlayerPrefs.GetInt("BestDistance3"));
        GameManager.selected_level = 4;
        game_play_controller.save_best_distance();
        Assert.True(game_play_controller.is_new_record);
        game_play_controller.reset_data(1000);
        Assert.False(game_play_controller.is_new_record);
        Assert.Equal(0, game_play_controller.distance);
    }

    [Fact]
    public void game_over_win_shows_result_then_chest_pays_and_share_and_next_work()
    {
        // Holds the interstitial count so the test can see it rise by exactly one between 0.3 and
        // 0.6 seconds after game over.
        int ads = game_controller.count_interstitial;
        // Best 0 and distance 2000 make this a winning new record; the share text starts with YOU
        // WIN! and ends with the distance.
        var over = race_over(0, 2000, true);
        Assert.True(over.WIN_GROUP.activeSelf && !over.FAILED_GROUP.activeSelf);
        string share = social_share_GUI.GetMessage();
        Assert.StartsWith("YOU WIN! ", share);
        Assert.EndsWith(" 2000", share);
        Assert.Contains(over.message_win_txt.text, share.ToUpper());
        Assert.Equal("2000m", over.distance_txt.text);
        Assert.True(over.record_txt.gameObject.activeSelf);
        Assert.Equal(2, over.stars_3_.stars.Count(s => s.activeSelf));
        Assert.Contains("sound: win_male x1", output);
        Assert.Contains("sound: success x1", output);
        Assert.False(over.button_container.activeSelf);
        run(0.3f);
        Assert.Equal(ads, game_controller.count_interstitial);
        run(0.3f);
        Assert.Equal(ads + 1, game_controller.count_interstitial);
        Assert.False(over.chest_group.activeSelf);
        // The chest pays 300 coins and 0.015 experience (shown as 360), and the message gains
        // "(New Record x2)". The chest button is then gone, and only next is offered.
        run(1.5f);
        click("chest_img_win");
        Assert.Equal(300, money_controller.balance_SOFT, 3);
        Assert.Equal(0.015f, money_controller.exp_usd, 5);
        Assert.Equal("360", text("exp_amount_txt"));
        Assert.Equal(over.message_win_txt.text + " (New Record x2)", text("message_txt"));
        Assert.Null(find("open_chest_btn"));
        Assert.True(over.next_btn.gameObject.activeSelf && !over.replay_btn.gameObject.activeSelf);

        // Sharing hides the buttons and background and shows SearchBox while the screenshot and
        // share are logged, then restores the screen.
        click("share_btn");
        Assert.False(over.button_container.activeSelf || over.BgWin.activeSelf);
        Assert.True(over.SearchBox.activeSelf);
        run(0.1f);
        Assert.Contains("screenshot: screenshot.png", output);
        Assert.Contains("share: " + share + " | ", output);
        Assert.True(over.button_container.activeSelf && over.BgWin.activeSelf && !over.SearchBox.activeSelf);
        click("ok_btn");
        run(1f);
        // The coin label catches up to 300 after ok; next then loads Level1 and removes the
        // game-over popup.
        Assert.Equal("300", over.soft_txt.text);
        click("next_btn");
        run(0.2f);
        Assert.Equal("Level1", SceneManager.GetActiveScene().name);
        Assert.Null(find("game_over_GUI_popup"));
    }

    [Fact]
    public void game_over_failed_pays_coins_and_exp_once_and_home_returns()
    {
        // A stored best of 500 above the distance of 400 means this failure shows no record label.
        var over = race_over(500, 400, false);
        Assert.True(over.FAILED_GROUP.activeSelf && !over.WIN_GROUP.activeSelf);
        Assert.Equal("OUT OF FUEL", over.message_failed_txt.text);
        Assert.Equal("OUT OF FUEL! My score 400", social_share_GUI.GetMessage());
        Assert.False(over.record_txt.gameObject.activeSelf);
        Assert.Contains("sound: failure x2", output);
        Assert.Contains("analytics: game_over/failed/out_of_fuel", output);
        // After about two seconds the failed chest appears. Opening it pays 10 coins and 0.005
        // experience (shown as 120), removes the chest image and leaves RETRY and home.
        run(2.1f);
        Assert.True(over.chest_img_failed.activeSelf && !over.chest_img_win.activeSelf);
        click("open_chest_btn");
        Assert.Equal(10, money_controller.balance_SOFT, 3);
        Assert.Equal(0.005f, money_controller.exp_usd, 5);
        Assert.Equal("120", text("exp_amount_txt"));
        Assert.Null(find("chest_img_failed"));
        Assert.Equal("RETRY", over.replay_btn_txt.text);
        Assert.False(over.next_btn.gameObject.activeSelf);
        click("home_btn");
        run(0.2f);
        Assert.Equal("Home", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void stunt_shows_wing_and_pays_coins_and_exp_at_the_current_rate()
    {
        // At 0.5 experience the first wing pays 4.8 coins and the second adds 24 for 28.8, while
        // experience rises by 0.0024 to 0.5024.
        money_controller.save_exp(0.5f);
        home_later_start();
        load("Level0");
        run(0.1f);
        var c = game_controller.Instance;
        c.effect_wing_work(false);
        Assert.True(play_GUI.Instance.wing_img_1.activeSelf && !play_GUI.Instance.wing_img_2.activeSelf);
        Assert.True(c.is_wing_work_level_1 && !c.is_wing_work_level_2);
        Assert.Equal(4.8, money_controller.balance_SOFT, 3);
        Assert.Contains("sound: coin_earning_one x2", output);
        // The coin label lags the balance. It still reads 0 here and shows the rounded 29 only
        // after the count-up has run.
        Assert.Equal("0", text("soft_txt"));
        run(0.5f);
        c.effect_wing_work(true);
        Assert.True(play_GUI.Instance.wing_img_2.activeSelf && !play_GUI.Instance.wing_img_1.activeSelf);
        Assert.Equal(28.8, money_controller.balance_SOFT, 3);
        Assert.Equal(0.5024f, money_controller.exp_usd, 5);
        run(1f);
        Assert.Equal("29", text("soft_txt"));
        Assert.True(c.is_wing_work_level_1 && c.is_wing_work_level_2);
        // By about 2.1 seconds after the second wing, both wing flags and the second wing image
        // are cleared.
        run(1.1f);
        Assert.False(c.is_wing_work_level_1 || c.is_wing_work_level_2);
        Assert.False(play_GUI.Instance.wing_img_2.activeSelf);
    }

    [Fact]
    public void nitro_starts_at_three_and_vip_tops_up_to_five_on_the_home_display()
    {
        // Nitro starts at 3, above the max of 2, hence "3/2". The VIP refill does nothing until
        // is_bought is set. It then raises 1 to 5 but leaves 7 as it is.
        home_later_start();
        Assert.Equal(3, game_controller.NO2_amount);
        Assert.Equal("3/2", text("NO2_txt"));
        game_controller.NO2_amount = 1;
        game_controller.NO2_refill_for_VIP();
        Assert.Equal(1, game_controller.NO2_amount);
        VIP_controller.is_bought = true;
        game_controller.NO2_refill_for_VIP();
        Assert.Equal(5, game_controller.NO2_amount);
        Assert.Equal("5/2", text("NO2_txt"));
        game_controller.NO2_amount = 7;
        game_controller.NO2_refill_for_VIP();
        Assert.Equal(7, game_controller.NO2_amount);
    }

    [Fact]
    public void nitro_max_price_rate_and_need_to_buy_follow_level_and_count()
    {
        // At default experience the max is 2, so the starting 3 counts as max. The price rate is
        // 1.6 at 3 and 1.4 at 2, and buying is needed only below the max. Experience 2 raises the
        // max to 4, and save_exp(48f) raises it to 10.
        Assert.Equal(2, game_controller.NO2_MAX_AMOUNT);
        Assert.True(game_controller.NO2_is_MAX);
        Assert.Equal(1.6, game_controller.NO2_RATE_INCREASE_PRICE, 4);
        game_controller.NO2_amount = 2;
        Assert.False(game_controller.NO2_is_need_buy);
        Assert.Equal(1.4, game_controller.NO2_RATE_INCREASE_PRICE, 4);
        game_controller.NO2_amount = 1;
        Assert.True(game_controller.NO2_is_need_buy);
        money_controller.save_exp(2f);
        Assert.Equal(4, game_controller.NO2_MAX_AMOUNT);
        game_controller.NO2_amount = 2;
        Assert.True(game_controller.NO2_is_need_buy);
        Assert.False(game_controller.NO2_is_MAX);
        money_controller.save_exp(48f);
        Assert.Equal(10, game_controller.NO2_MAX_AMOUNT);
    }

    [Fact]
    public void close_all_gui_hides_home_panels_and_closes_popups()
    {
        PlayerPrefs.SetInt("Car0", 1);
        money_controller.balance_SOFT = 1e6;
        home_later_start();
        var m = HomeManager.Instance;
        var panels = new[] { m.mapPanel, m.vehiclePanel, m.upgradeCarPanel, m.rank_panel, m.IAPPanel };
        foreach (var p in panels) p.SetActive(true);
        var sign = m.vehiclePanel.AddComponent<badge_sign>();
        sign.type = badge_sign.TYPE.GARAGE_UPGRADE;
        run(0.1f);
        Assert.True(helper.get_child(m.vehiclePanel, "badge_sign_img").activeSelf);
        new GameObject("daily").AddComponent<daily_reward_v2>();
        level_GUI.load();
        money_controller.balance_SOFT = 0;

        // close_all_GUI must hide every open panel, the unlock and starter buttons and the garage
        // badge image. It must also remove the daily reward and the level popup, and a second call
        // with nothing open must still run.
        game_controller.Instance.close_all_GUI();
        run(0.1f);
        Assert.DoesNotContain(panels, p => p.activeSelf);
        Assert.False(m.vehiclePanel.GetComponent<vehicle_selector>().unlock_btn.gameObject.activeSelf);
        Assert.False(home_GUI.Instance.starter_btn.activeSelf);
        Assert.False(helper.get_child(m.vehiclePanel, "badge_sign_img").activeSelf);
        Assert.True(daily_reward_v2.Instance == null);
        Assert.Null(find("level_popup"));
        game_controller.Instance.close_all_GUI();
    }
}
