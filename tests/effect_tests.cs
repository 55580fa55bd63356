using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using T = effect_earning.TYPE;

public class effect_tests : game_test
{
    static float sx(GameObject g) => g.transform.localScale.x;
    /// <summary>
    /// localEulerAngles gives z in 0 to 360, so anything above 180 is shifted down by 360, for
    /// example 350 becomes -10, letting the shake's swing be checked on both sides of zero.
    /// </summary>
    static float z(GameObject g) { var a = g.transform.localEulerAngles.z; return a > 180 ? a - 360 : a; }

    [Fact]
    public void level_popup_pops_with_sound_fades_its_percent_in_then_effects_leave()
    {
        money_controller.save_exp(0.6f);
        home_later_start();
        level_GUI.load();
        var popup = find("level_popup");
        var pct = level_GUI.Instance.percent_txt;
        Assert.Equal(0f, pct.color.a);
        run(0.1f);
        Assert.InRange(sx(popup), 0.61f, 0.99f);
        Assert.Contains("sound: swipe", output);
        Assert.InRange(pct.color.a, 0.1f, 0.9f);
        float max = 0;
        // The largest scale over ten 0.1 s steps catches the easeOutBack overshoot above 1.01; a
        // last read alone would miss it, as the tween snaps to exactly its end scale once its time
        // is up.
        for (int i = 0; i < 10; i++) { run(0.1f); max = Math.Max(max, sx(popup)); }
        Assert.True(max > 1.01f);
        Assert.Equal(1f, sx(popup), 3);
        Assert.Equal(1f, pct.color.a);
        Assert.Null(popup.GetComponent<effect_popup_show>());
        Assert.Null(popup.GetComponent<iTween>());
        Assert.Null(pct.GetComponent<effect_fade_v1>());
    }

    [Fact]
    public void game_over_stars_pop_late_and_silently_chest_with_sound_wing_zooms()
    {
        home_later_start();
        load("Level0");
        game_controller.Instance.game_over_success(1500, 2);
        // Only output printed after this mark is searched, so sounds from loading Home and Level0
        // do not count.
        int mark = output.Length;
        run(0.1f);
        var stars = game_over_GUI.Instance.stars_3_.stars;
        Assert.False(stars[2].activeSelf);
        Assert.Equal(0f, sx(stars[0]));
        // At 0.8 s the first star is past 0.6 while the second is still 0, so the stars pop one
        // after another; by 1.8 s both sit at 1.
        run(0.7f);
        Assert.True(sx(stars[0]) > 0.6f);
        Assert.Equal(0f, sx(stars[1]));
        run(1f);
        Assert.All(stars.Take(2), s => { Assert.Equal(1f, sx(s)); Assert.Null(s.GetComponent<hide_seconds>()); });
        Assert.Null(find("game_over_GUI_popup").GetComponent<effect_fade_v1>());
        // No swipe up to 1.8 s after game over but one by 2.3 s, so the swipe follows the stars.
        Assert.DoesNotContain("swipe", output.Substring(mark));
        run(0.5f);
        Assert.Contains("swipe", output.Substring(mark));

        var wing = play_GUI.Instance.wing_img_2;
        play_GUI.Instance.show_wing_effect(true);
        float max = 0;
        // 90 frames of 1/60 s cover 1.5 s; the peak must land between 1.2 and 1.21 and the wing
        // must end back at 1.
        for (int i = 0; i < 90; i++) { Host.Frame(1 / 60f); max = Math.Max(max, sx(wing)); }
        Assert.InRange(max, 1.2f, 1.21f);
        Assert.Equal(1f, sx(wing));
        Assert.Null(wing.GetComponent<effect_zoom_v1>());
    }

    [Fact]
    public void popup_pop_runs_in_unscaled_time_and_stays_silent_when_told()
    {
        home_later_start();
        // With timeScale 0 Time.deltaTime is 0, so reaching scale 1 within 1 s shows the pop runs
        // on unscaled time; show(false) must print no swipe.
        Time.timeScale = 0;
        var popup = resources_controller_v1.load_prefab_CLONE("popup/help_GUI", share_GUI.Instance.transform, false);
        popup.GetComponent<help_GUI>().show(false);
        run(1f);
        Assert.Equal(1f, sx(popup));
        Assert.DoesNotContain("swipe", output);
    }

    [Fact]
    public void shake_rotate_and_slow_run_their_course_then_remove_themselves()
    {
        var go = new GameObject("fx");
        go.AddComponent<effect_shake>();
        float min = 0, max = 0;
        // 290 frames of 0.01 s are 2.9 s: the shake swings to about 10 degrees each way and is
        // still attached; 0.2 s more returns it to 0 and removes it.
        for (int i = 0; i < 290; i++) { Host.Frame(0.01f); min = Math.Min(min, z(go)); max = Math.Max(max, z(go)); }
        Assert.InRange(max, 10f, 11f);
        Assert.InRange(min, -11f, -10f);
        Assert.NotNull(go.GetComponent<effect_shake>());
        Host.Run(0.2f, 0.01f);
        Assert.Equal(0f, z(go));
        Assert.Null(go.GetComponent<effect_shake>());

        go.AddComponent<effect_rotate>();
        Host.Frame(0.03f);
        Host.Frame(0.03f);
        // Two 0.03 s frames give 1.8 degrees, an average of 30 degrees a second at the start; the
        // default turn ends at 46.8 degrees.
        Assert.Equal(1.8f, z(go), 3);
        Host.Run(1f, 0.03f);
        Assert.Equal(46.8f, z(go), 2);
        Assert.Null(go.GetComponent<effect_rotate>());
        var r = go.AddComponent<effect_rotate>();
        // The fields are set right after AddComponent, before any frame runs; each range takes the
        // end angle plus up to 1.7 degrees past it.
        r.angle_begin = 20; r.angle_end = -20; r.is_reverse = true;
        Host.Run(1f, 0.03f);
        Assert.InRange(z(go), -21.7f, -19.9f);
        Assert.Null(go.GetComponent<effect_rotate>());
        r = go.AddComponent<effect_rotate>();
        r.angle_begin = -30; r.angle_end = 10;
        Host.Run(1f, 0.03f);
        Assert.InRange(z(go), 9.9f, 11.7f);

        // Time.timeScale is still 0.5 at 1.9 s and back at 1 by 2.1 s.
        go.AddComponent<effect_slow>().slow_percent = 0.5f;
        run(1.9f);
        Assert.Equal(0.5f, Time.timeScale);
        run(0.2f);
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(go.GetComponent<effect_slow>());
    }

    [Fact]
    public void wing_rewards_fly_from_the_pool_and_reuse_it()
    {
        home_later_start();
        load("Level0");
        run(0.1f);
        var shop = shop_GUI.Instance;
        double soft = shop.soft_shown, exp = shop.exp_shown;
        // Two wing rewards must leave 10 children, so the second run reuses the first run's
        // effects; the _2 suffix marks effects handed out a second time, and both runs together
        // add 40 to soft_shown and 96 to exp_shown.
        game_controller.Instance.effect_wing_work(true);
        run(2f);
        var box = effect_earning_controller.Instance.effect_earning_container.transform;
        Assert.Equal(10, box.childCount);
        game_controller.Instance.effect_wing_work(true);
        run(2f);
        Assert.Equal(10, box.childCount);
        Assert.Equal("effect_container(10)", box.name);
        var names = Enumerable.Range(0, 10).Select(i => box.GetChild(i).name).ToList();
        Assert.Equal(4, names.Count(n => n == "effect_earning_COIN_2"));
        Assert.Equal(2, names.Count(n => n == "effect_coins_text_2"));
        Assert.Equal(40, shop.soft_shown - soft, 3);
        Assert.Equal(96, shop.exp_shown - exp, 3);
    }

    [Fact]
    public void pool_gives_exact_amount_reusing_only_free_effects_of_the_type()
    {
        home_later_start();
        run(0.1f);
        var c = effect_earning_controller.Instance;
        var box = c.effect_earning_container.transform;
        var coins = c.get_list_new_or_reuse_effect_earning(T.COIN, 3, "effect/effect_earning_COIN");
        Assert.Equal(3, coins.Count);
        coins[0].SetActive(false);
        coins[1].SetActive(false);
        c.get_list_new_or_reuse_effect_earning(T.GOLD, 1, "effect/effect_earning_GOLD");
        // The two freed coins come back in order and the gold effect is skipped; coins[2] is still
        // active, so a new coin is made, named _1 against _2 for reused ones, and the container
        // holds 3 + 1 + 1 = 5.
        var again = c.get_list_new_or_reuse_effect_earning(T.COIN, 3, "effect/effect_earning_COIN");
        Assert.Equal(3, again.Count);
        Assert.Equal(coins.Take(2), again.Take(2));
        Assert.DoesNotContain(coins[2], again);
        Assert.Equal("effect_earning_COIN_2", again[0].name);
        Assert.Equal("effect_earning_COIN_1", again[2].name);
        Assert.Equal("effect_container(5)", box.name);
        foreach (var e in again) e.SetActive(false);
        // With three free coins, asking for 1 gives exactly one.
        Assert.Single(c.get_list_new_or_reuse_effect_earning(T.COIN, 1, "effect/effect_earning_COIN"));

        // Texts follow the same rule: an active one is never given twice, a freed one comes back
        // renamed _2, and the two texts bring the container from 5 to 7.
        var t1 = c.get_effect_text();
        var t2 = c.get_effect_text();
        Assert.NotSame(t1, t2);
        t1.SetActive(false);
        Assert.Same(t1, c.get_effect_text());
        Assert.Equal("effect_coins_text_2", t1.name);
        Assert.Equal(7, box.childCount);

        // Loading help_GUI pushes the container off the last sibling slot; init_or_refresh must
        // move it back without adding a second controller.
        help_GUI.load();
        Assert.NotEqual(box.parent.childCount - 1, box.GetSiblingIndex());
        effect_earning_controller.init_or_refresh();
        Assert.Equal(box.parent.childCount - 1, box.GetSiblingIndex());
        Assert.Single(helper.GUI.GetComponents<effect_earning_controller>());
    }

    [Fact]
    public void home_shows_version_and_ad_count_level_popup_shows_exp_progress()
    {
        game_controller.count_interstitial = 3;
        money_controller.save_exp(0.1f);
        home_later_start();
        Assert.Equal("1.0 (3)", text("version"));
        Assert.Equal("1.0(3)", text("version_txt"));
        level_GUI.load();
        run(0.1f);
        Assert.Equal(0.2f, level_GUI.Instance.exp_progress_bar.GetComponent<Scrollbar>().size, 3);
    }

    [Fact]
    public void widgets_follow_their_rules()
    {
        game_controller.count_interstitial = 0;
        home_later_start();
        // With ads removed, version_txt shows 99 once disabled and enabled again, while version
        // keeps the real count 0.
        money_controller.is_remove_ads = true;
        var v = find("version_txt");
        v.SetActive(false);
        v.SetActive(true);
        Assert.Equal("1.0(99)", text("version_txt"));
        Assert.Equal("1.0 (0)", text("version"));

        var bar = new GameObject("bar").AddComponent<Scrollbar>();
        bar.value = 0.7f;
        // A percent of 0.01 still gives a bar size of 0.05 and sets the value to 0.
        bar.gameObject.AddComponent<progress_bar>().percent = 0.01f;
        var img = new GameObject("fuel").AddComponent<Image>();
        var ch = img.gameObject.AddComponent<progress_bar_color_helper>();
        ch.bg_green = new Sprite(); ch.bg_orange = new Sprite(); ch.bg_red = new Sprite();
        ch.fuel_slider = new GameObject("s").AddComponent<Slider>();
        ch.fuel_slider.maxValue = 100;
        run(0.1f);
        Assert.Equal(0.05f, bar.size);
        Assert.Equal(0f, bar.value);
        // With a max of 100, 51 gives green, 50 down to 16 orange and 15 red, pinning both borders
        // of the orange band.
        foreach (var (value, sprite) in new[] { (51f, ch.bg_green), (50f, ch.bg_orange), (16f, ch.bg_orange), (15f, ch.bg_red) })
        {
            ch.fuel_slider.value = value;
            run(0.1f);
            Assert.Same(sprite, img.sprite);
        }

        var full = new GameObject("full").AddComponent<image_helper>();
        var half = new GameObject("half");
        half.SetActive(false);
        // is_half_effect is set before the object is activated; the half effect scales both
        // distances by 0.6, so (1, 1) becomes (0.6, 0.6) and (1, -4) becomes (0.6, -2.4).
        half.AddComponent<image_helper>().is_half_effect = true;
        half.SetActive(true);
        var dark = helper.color_from_hex("#242522");
        Assert.True(full.GetComponent<Outline>().effectColor == dark && full.GetComponents<Shadow>()[1].effectColor == dark);
        Assert.True(full.GetComponent<Outline>().effectDistance == new Vector2(1, 1));
        Assert.True(full.GetComponents<Shadow>()[1].effectDistance == new Vector2(1, -4));
        Assert.True(half.GetComponent<Outline>().effectDistance == new Vector2(0.6f, 0.6f));
        Assert.True(half.GetComponents<Shadow>()[1].effectDistance == new Vector2(0.6f, -2.4f));

        var first = new GameObject("gm1").AddComponent<GUI_manager>();
        var second = new GameObject("gm2");
        second.AddComponent<GUI_manager>();
        // The second GUI_manager destroys its GameObject, which Unity's overloaded == then reports
        // as null.
        Assert.Same(first, GUI_manager.Instance);
        Assert.True(second == null);
    }

    [Fact]
    public void home_money_bar_shortens_balances()
    {
        money_controller.balance_SOFT = 999600;
        money_controller.balance_HARD = 9999;
        home_later_start();
        run(0.1f);
        Assert.Equal("1.0M", text("soft_txt"));
        Assert.Equal("9999", text("hard_txt"));
    }

    [Fact]
    public void random_draws_each_value_alike_and_not_duplicate_never_repeats()
    {
        var counts = new int[5];
        // 3000 draws over 1 to 3 expect about 1000 each; 850 to 1150 allows normal spread, and
        // slots 0 and 4 catch values outside the inclusive range.
        for (int i = 0; i < 3000; i++) counts[helper.random(1, 3)]++;
        Assert.Equal(0, counts[0] + counts[4]);
        Assert.All(counts.Skip(1).Take(3), n => Assert.InRange(n, 850, 1150));
        Assert.Equal(5, helper.random(5, 5));
        int last = helper.random_not_duplicate(1, 2);
        // With two values random_not_duplicate must alternate; with one value it repeats it.
        for (int i = 0; i < 20; i++) { int n = helper.random_not_duplicate(1, 2); Assert.NotEqual(last, n); last = n; }
        Assert.Equal(4, helper.random_not_duplicate(4, 4));
        Assert.Equal(4, helper.random_not_duplicate(4, 4));
    }

    [Fact]
    public void vector_corner_and_screen_helpers_place_positions()
    {
        var p = new Vector3(1, 2, 3);
        Assert.True(helper.set_vector3_x(p, 9) == new Vector3(9, 2, 3) && helper.set_vector3_y(p, 9) == new Vector3(1, 9, 3));
        Assert.True(helper.set_vector3_z(p, 9) == new Vector3(1, 2, 9));
        Assert.True(helper.shift_position_left(p, 1) == new Vector3(0, 2, 3) && helper.shift_position_right(p, 1) == new Vector3(2, 2, 3));
        Assert.True(helper.shift_position_top(p, 1) == new Vector3(1, 3, 3) && helper.shift_position_bottom(p, 1) == new Vector3(1, 1, 3));

        new GameObject("cam").AddComponent<Camera>();
        var sprite = new GameObject("sprite").AddComponent<SpriteRenderer>();
        sprite.bounds = new Bounds(Vector3.zero, new Vector3(2, 4, 0));
        var go = sprite.gameObject;
        go.transform.position = new Vector3(10, 10, 0);
        // The 2 by 4 bounds give half sizes 1 and 2, so at (10, 10) the corners lie at x 9 or 11
        // and y 8 or 12; position_from_corner_* steps inward by those half sizes.
        Assert.True(helper.get_corner_top_left(go) == new Vector3(9, 12, 0) && helper.get_corner_top_right(go) == new Vector3(11, 12, 0));
        Assert.True(helper.get_corner_bottom_left(go) == new Vector3(9, 8, 0) && helper.get_corner_bottom_right(go) == new Vector3(11, 8, 0));
        Assert.True(helper.position_from_corner_top_left(go, Vector3.zero) == new Vector3(1, -2, 0) && helper.position_from_corner_top_right(go, Vector3.zero) == new Vector3(-1, -2, 0));
        Assert.True(helper.position_from_corner_bottom_left(go, Vector3.zero) == new Vector3(1, 2, 0) && helper.position_from_corner_bottom_right(go, Vector3.zero) == new Vector3(-1, 2, 0));

        go.transform.position = new Vector3(1920, 540, 0);
        Assert.Equal(new Vector3(5 * 16 / 9f, 0, 10).ToString(), helper.screen_to_world_point_perspective(go).ToString());
    }

    [Fact]
    public void color_and_child_helpers_work_on_objects()
    {
        Assert.Equal(2.5f, helper.round_1_decimal(2.46f));
        Assert.Equal(2.4f, helper.round_1_decimal(2.44f));
        Assert.True(helper.color_from_hex("#FF000080") == new Color(1, 0, 0, 128 / 255f));
        var c = new Color(0.1f, 0.2f, 0.3f, 0.4f);
        Assert.True(helper.clone_color(c) == c);

        var go = new GameObject("go");
        var img = go.AddComponent<Image>();
        var txt = go.AddComponent<Text>();
        img.color = txt.color = c;
        var shadows = new Shadow[] { go.AddComponent<Outline>(), go.AddComponent<Shadow>(), go.AddComponent<Shadow>() };
        // With Image and Text together only the Image alpha goes to 1 and the Text keeps 0.4; the
        // first two Shadow components, the Outline counted, get alpha 1 and the third keeps 0.5,
        // while a lone Text is set to 1.
        helper.reset_full_alpha(go);
        Assert.Equal(1f, img.color.a);
        Assert.Equal(0.4f, txt.color.a);
        Assert.Equal(new[] { 1f, 1f, 0.5f }, shadows.Select(s => s.effectColor.a));
        var only_text = new GameObject("t").AddComponent<Text>();
        only_text.color = c;
        helper.reset_full_alpha(only_text.gameObject);
        Assert.Equal(1f, only_text.color.a);

        var parent = new GameObject("parent");
        foreach (var n in new[] { "item_1", "item", "deep" }) new GameObject(n).transform.SetParent(parent.transform);
        new GameObject("inner").transform.SetParent(parent.transform.GetChild(2));
        // get_child matches a direct child's full name only, so the grandchild inner is not found;
        // get_child_contains returns the first child whose name contains the text.
        Assert.Equal("item", helper.get_child(parent, "item").name);
        Assert.Null(helper.get_child(parent, "inner"));
        Assert.Equal("item_1", helper.get_child_contains(parent, "item").name);
        Assert.Null(helper.get_child_contains(parent, "zzz"));

        var old = parent.transform.GetChild(0).gameObject;
        old.SetActive(false);
        // GUI_top destroys the given object and returns an active replacement with the same name,
        // no Clone suffix, placed last of the 3 siblings.
        var top = helper.GUI_top(old);
        Assert.True(old == null);
        Assert.True(top.activeSelf);
        Assert.Equal("item_1", top.name);
        Assert.Equal(2, top.transform.GetSiblingIndex());

        home_later_start();
        Assert.Same(find("Canvas"), helper.GUI);
    }

    [Fact]
    public void platform_text_and_money_format_helpers()
    {
        Assert.True(helper.is_android);
        Assert.False(helper.is_ios || helper.is_editor || helper.is_amazon);
        foreach (var (maker, model, amazon) in new[] { ("Amazon", "AFTMM", true), ("amazon", "KFMUWI", true), ("Amazon", "Pixel", false), ("Google", "AFT", false) })
        {
            // is_amazon reads the build statics on each call: the manufacturer matches in any
            // case, and both maker and model must fit, so an Amazon Pixel and a Google AFT are
            // false.
            AndroidJavaClass.statics["android.os.Build.MANUFACTURER"] = maker;
            AndroidJavaClass.statics["android.os.Build.MODEL"] = model;
            Assert.Equal(amazon, helper.is_amazon);
        }

        Assert.Equal("aMOpbGxv", helper.encode64("héllo"));
        Assert.Equal("héllo", helper.decode64("aMOpbGxv"));
        Assert.Throws<FormatException>(() => helper.decode64("!!!"));
        Assert.Equal("1 234 567", helper.format_thousand_space(1234567));
        Assert.Equal("Hello World", helper.Capitalize("hello world"));
        Assert.Equal("HELLO World", helper.Capitalize("HELLO world"));

        // 9999 prints whole while 9999.6 already rounds into 10.0K, and 999.96e12 rounds up into
        // 1.0aa; past T the units run aa, bb through zz, past zz the result is error, and the
        // second argument sets the decimals.
        Assert.Equal("9999", helper.format_short_money(9999));
        Assert.Equal("10.0K", helper.format_short_money(9999.6));
        Assert.Equal("999.4K", helper.format_short_money(999400));
        Assert.Equal("1.23M", helper.format_short_money(1234567, 2));
        Assert.Equal("1.0B", helper.format_short_money(999999999));
        Assert.Equal("2.5T", helper.format_short_money(2.5e12));
        Assert.Equal("1.0aa", helper.format_short_money(999.96e12));
        Assert.Equal("20.0bb", helper.format_short_money(2e19));
        Assert.Equal("1.0zz", helper.format_short_money(1e90));
        Assert.Equal("error", helper.format_short_money(999.96e90));
    }
}
