// The engine's data, built in code: Unity would load these scenes and prefabs from its own files.
// Each holds just the objects and components the scripts look up or name in their fields, with
// blank art, each object named after the field that holds it.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Program calls register before loading Home, so every scene name and Resources path below is
/// known before its first lookup.
/// </summary>
public static class scenes
{
    /// <summary>
    /// One scene name per index, Level0 to Level9, all built by the same level method.
    /// </summary>
    public const int LEVEL_COUNT = 10;
    /// <summary>
    /// Sizes the garage's item array; the loop in garage reads prices_usd[i] for each index, so the
    /// price table must have this many entries.
    /// </summary>
    public const int CAR_COUNT = 7;

    public static void register()
    {
        // home returns two roots: the canvas, and the object holding game_controller with the
        // other services.
        SceneManager.Register("Home", home);
        // All ten level names share one builder, so the scenes are identical and nothing in them
        // tells the levels apart.
        for (int i = 0; i < LEVEL_COUNT; i++) SceneManager.Register("Level" + i, level);

        // The path's last segment names the root, so popup/loading_GUI gives an object named
        // loading_GUI whose component is loading_GUI_v1.
        popup<help_GUI>("popup/help_GUI");
        popup<first_bonus_GUI>("popup/first_bonus_GUI");
        popup<tutorial_GUI>("popup/tutorial_GUI");
        popup<loading_GUI_v1>("popup/loading_GUI");
        // An inactive root with no component at all.
        Resources.Register("popup/ads_remove_popup", () => root("ads_remove_popup"));
        // Popups whose scripts reference child objects have their own builders below, which wire
        // each field.
        Resources.Register("popup/vip_GUI", vip_popup);
        Resources.Register("popup/level_popup", level_popup);
        Resources.Register("popup/receive_GUI", receive_popup);
        Resources.Register("popup/game_over_GUI_popup", game_over_popup);
        Resources.Register("popup/ask_popup", ask_popup);
        // A button prefab with an Image and no listener attached here.
        Resources.Register("video_btn_sign", () => { var go = root("video_btn_sign"); go.AddComponent<Image>(); go.AddComponent<Button>(); return go; });
        Resources.Register("effect/effect_earning_container", () => root("effect_earning_container"));
        // Both components are needed, since effect_coins_text.show reads the Text from its own
        // object.
        Resources.Register("effect/coins/effect_coins_text", () => { var go = root("effect_coins_text"); go.AddComponent<Text>(); go.AddComponent<effect_coins_text>(); return go; });
        // One prefab per effect_earning.TYPE: effect/effect_earning_GOLD, _COIN and _EXP. These
        // match the path spawn_GUI builds from the type.
        foreach (effect_earning.TYPE type in Enum.GetValues(typeof(effect_earning.TYPE)))
        {
            // type is the foreach variable, and foreach gives each iteration its own copy for
            // closures, so each builder sets its own type.
            Resources.Register("effect/effect_earning_" + type, () =>
            {
                var go = root("effect_earning_" + type);
                go.AddComponent<Image>();
                go.AddComponent<effect_earning>().type = type;
                return go;
            });
        }
    }

    // --- building blocks ---

    /// <summary>A root object, inactive while it is wired.</summary>
    static GameObject root(string name)
    {
        var go = new GameObject(name);
        // Starting inactive keeps Awake of the components added next from running until the object
        // is activated, by which time their fields are filled.
        go.SetActive(false);
        return go;
    }

    static GameObject child(Component parent, string name, bool active = true)
    {
        var go = new GameObject(name);
        // The child is parented before SetActive, so even an active child counts as active in the
        // hierarchy only once its inactive root is activated.
        go.transform.SetParent(parent.transform);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Creates a named child and returns the new component, so a field can be wired in one
    /// expression.
    /// </summary>
    static T add<T>(Component parent, string name, bool active = true) where T : Component
    {
        return child(parent, name, active).AddComponent<T>();
    }

    static Button button(Component parent, string name, UnityEngine.Events.UnityAction click = null)
    {
        // Every button gets an Image before its Button. Without click it has no listener until a
        // script adds one.
        var b = add<Image>(parent, name).gameObject.AddComponent<Button>();
        if (click != null) b.onClick.AddListener(click);
        return b;
    }

    static AudioSource sound(Component parent, string name)
    {
        var source = add<AudioSource>(parent, name);
        // A blank clip named after the source gives play_scale's PlayOneShot(source.clip) a
        // non-null clip.
        source.clip = new AudioClip { name = name };
        return source;
    }

    static void popup<T>(string path) where T : Component
    {
        // The builder runs per request. A path without '/' gives LastIndexOf -1, so Substring(0)
        // keeps the whole path as the name.
        Resources.Register(path, () => { var go = root(path.Substring(path.LastIndexOf('/') + 1)); go.AddComponent<Image>(); go.AddComponent<T>(); return go; });
    }

    /// <summary>
    /// Both home and level call this, so each scene gets its own shop_GUI bar under the canvas,
    /// with three icons and three texts.
    /// </summary>
    static shop_GUI money_bar(Component canvas)
    {
        var shop = add<shop_GUI>(canvas, "shop_GUI");
        shop.icon_gold = add<Image>(shop, "icon_gold").gameObject;
        shop.icon_coin = add<Image>(shop, "icon_coin").gameObject;
        shop.icon_exp = add<Image>(shop, "icon_exp").gameObject;
        shop.hard_txt = add<Text>(shop, "hard_txt");
        shop.soft_txt = add<Text>(shop, "soft_txt");
        shop.exp_txt = add<Text>(shop, "exp_txt");
        return shop;
    }

    static Canvas make_canvas()
    {
        // The root carries share_GUI, and Program.frame reports each direct child of a share_GUI
        // object as a popup. Anything parented straight under this canvas is therefore printed as
        // shown.
        var canvas = root("Canvas").AddComponent<Canvas>();
        canvas.gameObject.AddComponent<share_GUI>();
        return canvas;
    }

    // --- scenes ---

    static GameObject[] home()
    {
        var canvas = make_canvas();
        // home_GUI sits on the canvas object itself, not on a child.
        var home = canvas.gameObject.AddComponent<home_GUI>();
        money_bar(canvas);
        // vip_obj starts hidden, so it is not reported until a script activates it.
        home.vip_obj = child(canvas, "vip_obj", false);
        home.gift_btn = button(canvas, "gift_btn").gameObject;
        // button always creates its object active, so gift_btn is switched off afterwards.
        home.gift_btn.SetActive(false);
        home.starter_btn = button(canvas, "starter_btn").gameObject;
        // NO2_txt is parented under NO2_obj, so hiding NO2_obj hides the text too.
        home.NO2_obj = child(canvas, "NO2_obj");
        home.NO2_txt = add<Text>(home.NO2_obj.transform, "NO2_txt");
        // Each version text carries its own script alongside the Text.
        add<Text>(canvas, "version_txt").gameObject.AddComponent<version_txt_obj>();
        add<Text>(canvas, "version").gameObject.AddComponent<version_obj>();

        // HomeManager lives on a child of the canvas, and its five panels are children of that
        // child, all built inactive.
        var manager = add<HomeManager>(canvas, "HomeManager");
        manager.mapPanel = child(manager, "mapPanel", false);
        manager.rank_panel = child(manager, "rank_panel", false);
        manager.IAPPanel = child(manager, "IAPPanel", false);
        // Both helpers return inactive panels; the buttons below only activate them.
        manager.vehiclePanel = garage(manager);
        manager.upgradeCarPanel = upgrades(manager);
        // These listeners close over the local manager rather than HomeManager.Instance.
        button(canvas, "garage_btn", () => manager.vehiclePanel.SetActive(true));
        button(canvas, "upgrade_car_btn", () => manager.upgradeCarPanel.SetActive(true));
        // UpgradeCar.Instance is read when the button is clicked, not when the scene is built.
        button(canvas, "play_btn", () => UpgradeCar.Instance.StartGame());

        // A separate root holds game_controller and the services. IAP_v1, NAdManager and
        // SoundManager keep the first instance as Instance, so a later Home load does not replace
        // them while the earlier ones exist.
        var kept = root("game_controller");
        kept.AddComponent<game_controller>();
        kept.AddComponent<fb>();
        kept.AddComponent<unity_ads>();
        kept.AddComponent<NAdManager>();
        kept.AddComponent<IAP_v1>();
        // Each AudioSource field gets its own child object named after the field.
        var sounds = kept.AddComponent<SoundManager>();
        sounds.gold_shin_low = sound(sounds, "gold_shin_low");
        sounds.gold_shin_high = sound(sounds, "gold_shin_high");
        sounds.coin_earning_one = sound(sounds, "coin_earning_one");
        sounds.upgrade = sound(sounds, "upgrade");
        sounds.win_male = sound(sounds, "win_male");
        sounds.success = sound(sounds, "success");
        sounds.failure = sound(sounds, "failure");
        sounds.swipe = sound(sounds, "swipe");
        sounds.level_music = sound(sounds, "level_music");
        sounds.car_engine = sound(sounds, "car_engine");
        // The canvas and the kept object are returned in that order.
        return new[] { canvas.gameObject, kept };
    }

    static GameObject garage(Component manager)
    {
        var panel = child(manager, "vehiclePanel", false);
        // vehicle_selector's unlock button is a direct child of the panel, beside the car slots.
        panel.AddComponent<vehicle_selector>().unlock_btn = button(panel.transform, "unlock_btn");
        var garage = panel.AddComponent<garage_selector_GUI>();
        // One price per slot in US dollars, index 0 priced at 0; seven entries, matching
        // CAR_COUNT.
        float[] prices_usd = { 0f, 0.5f, 1f, 2f, 3f, 5f, 8f };
        garage._item = new garage_selector_GUI.Item[CAR_COUNT];
        for (int i = 0; i < CAR_COUNT; i++)
        {
            var slot = child(panel.transform, "car_slot_" + i);
            // The Item is stored in _item before its fields are filled, and it is the same object
            // either way.
            var item = garage._item[i] = new garage_selector_GUI.Item();
            item.price_usd = prices_usd[i];
            // lock_content and its two images are only named children; the Item keeps a reference
            // to lockMask alone.
            item.lockMask = add<Image>(slot.transform, "lockMask");
            var lock_content = child(item.lockMask, "lock_content");
            add<Image>(lock_content.transform, "unit_img");
            add<Image>(lock_content.transform, "level_img");
            // car and car (1) are unwired images, kept under those exact names, including the
            // space and parentheses.
            add<Image>(slot.transform, "car");
            add<Image>(slot.transform, "car (1)");
            item.mapPrice = add<Text>(slot.transform, "mapPrice");
            item.bestScore = add<Text>(slot.transform, "bestScore");
            item.tired = add<Image>(slot.transform, "tired");
        }
        return panel;
    }

    static GameObject upgrades(HomeManager manager)
    {
        var panel = child(manager, "upgradeCarPanel", false);
        var upgrade = panel.AddComponent<UpgradeCar>();
        // Four items, plus four price texts and four check images gathered in local arrays.
        upgrade._item = new UpgradeCar.UpgradeItem[4];
        upgrade.upgrade_btn = new List<GameObject>();
        var price_txt = new Text[4];
        var check_img = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            // Item i pairs with the TYPE_UPGRADE value i, and its slot is named item_ plus that
            // value's name.
            var type = (UpgradeCar.UpgradeItem.TYPE_UPGRADE)i;
            var slot = child(panel.transform, "item_" + type);
            var item = upgrade._item[i] = new UpgradeCar.UpgradeItem { type_upgrade = type, _content = type.ToString() };
            item.levelInfo = add<Text>(slot.transform, "levelInfo");
            item._border = add<Image>(slot.transform, "_border");
            // rotation is added disabled, so its Update does not run until a script enables it.
            item._border.gameObject.AddComponent<rotation>().enabled = false;
            item.icon = add<Image>(slot.transform, "icon");
            // i is shared by every lambda of the for loop and ends at 4, so the per-iteration copy
            // keeps each button's own index.
            int index = i;
            // Button names count from 1, upgrade_btn_1 to upgrade_btn_4, while the index passed
            // counts from 0.
            upgrade.upgrade_btn.Add(button(slot.transform, "upgrade_btn_" + (i + 1), () => upgrade.choose_and_upgrade(index)).gameObject);
            price_txt[i] = add<Text>(slot.transform, "price_txt_" + (i + 1));
            check_img[i] = add<Image>(slot.transform, "check_img_" + (i + 1)).gameObject;
        }
        // UpgradeCar takes these as separate fields, so the arrays are unpacked here: price_txt_1
        // gets index 0.
        upgrade.price_txt_1 = price_txt[0]; upgrade.price_txt_2 = price_txt[1];
        upgrade.price_txt_3 = price_txt[2]; upgrade.price_txt_4 = price_txt[3];
        upgrade.check_img_1 = check_img[0]; upgrade.check_img_2 = check_img[1];
        upgrade.check_img_3 = check_img[2]; upgrade.check_img_4 = check_img[3];
        return panel;
    }

    static GameObject[] level()
    {
        var canvas = make_canvas();
        money_bar(canvas);
        // play_GUI is a child of the canvas, so Program reports it as shown; its two wing images
        // start inactive.
        var play = add<play_GUI>(canvas, "play_GUI");
        play.earning_effect_port = child(play, "earning_effect_port");
        play.wing_img_1 = add<Image>(play, "wing_img_1", false).gameObject;
        play.wing_img_2 = add<Image>(play, "wing_img_2", false).gameObject;
        // NLeaderBoardTopPanel.Show fills these two texts.
        var board = add<NLeaderBoardTopPanel>(canvas, "NLeaderBoardTopPanel");
        board.level_txt = add<Text>(board, "level_txt");
        board.score_txt = add<Text>(board, "score_txt");
        // Unlike home, a level returns only its canvas and builds no game_controller object.
        return new[] { canvas.gameObject };
    }

    // --- prefabs ---

    static GameObject vip_popup()
    {
        // The buy button and the three texts are direct children of the vip_GUI root.
        var go = root("vip_GUI");
        var vip = go.AddComponent<vip_GUI>();
        vip.buy_btn = button(vip, "buy_btn");
        vip.daily_gift_soft_txt = add<Text>(vip, "daily_gift_soft_txt");
        vip.daily_gift_hard_txt = add<Text>(vip, "daily_gift_hard_txt");
        vip.price_txt = add<Text>(vip, "price_txt");
        return go;
    }

    static GameObject level_popup()
    {
        var go = root("level_popup");
        // The component is level_GUI, while the root keeps the name level_popup.
        var popup = go.AddComponent<level_GUI>();
        popup.level_up_img = add<Image>(popup, "level_up_img").gameObject;
        popup.strike_img = add<Image>(popup, "strike_img").gameObject;
        popup.level_txt = add<Text>(popup, "level_txt");
        popup.percent_txt = add<Text>(popup, "percent_txt");
        popup.percent_old_txt = add<Text>(popup, "percent_old_txt");
        popup.next_percent_txt = add<Text>(popup, "next_percent_txt");
        popup.need_txt = add<Text>(popup, "need_txt");
        // A Scrollbar object gets progress_bar added beside it, and the field holds the
        // progress_bar.
        popup.exp_progress_bar = add<Scrollbar>(popup, "exp_progress_bar").gameObject.AddComponent<progress_bar>();
        popup.collect_container = child(popup, "collect_container");
        // amount_bonus_txt and collect_btn sit under collect_container, so hiding the container
        // hides both.
        popup.amount_bonus_txt = add<Text>(popup.collect_container.transform, "amount_bonus_txt");
        popup.collect_btn = button(popup.collect_container.transform, "collect_btn");
        return go;
    }

    static GameObject receive_popup()
    {
        var go = root("receive_GUI");
        var popup = go.AddComponent<receive_GUI_popup>();
        popup.message_txt = add<Text>(popup, "message_txt");
        // Each amount text gets its own inline group object, but only the text is kept. exp_icon
        // reaches the exp group through exp_amount_txt's parent.
        popup.gold_amount_txt = add<Text>(child(popup, "gold_group").transform, "gold_amount_txt");
        popup.coin_amount_txt = add<Text>(child(popup, "coin_group").transform, "coin_amount_txt");
        popup.exp_amount_txt = add<Text>(child(popup, "exp_group").transform, "exp_amount_txt");
        popup.exp_icon = add<Image>(popup.exp_amount_txt.transform.parent, "exp_icon").gameObject;
        popup.list_gold_img = new List<GameObject>();
        popup.list_coin_shop_img = new List<GameObject>();
        // Two gold images and two coin images, indices 0 and 1, go straight under the popup.
        for (int i = 0; i < 2; i++)
        {
            popup.list_gold_img.Add(add<Image>(popup, "gold_img_" + i).gameObject);
            popup.list_coin_shop_img.Add(add<Image>(popup, "coin_img_" + i).gameObject);
        }
        popup.close_panel = child(popup, "close_panel");
        // close_btn and ok_btn are kept as GameObjects, while ask_popup keeps its yes and no as
        // Buttons.
        popup.close_btn = button(popup, "close_btn").gameObject;
        popup.ok_btn = button(popup, "ok_btn").gameObject;
        return go;
    }

    static GameObject ask_popup()
    {
        var go = root("ask_popup");
        // show_message clears and replaces the yes and no listeners on each call, so none is wired
        // here.
        var popup = go.AddComponent<ask_popup_v0_1>();
        popup.message_txt = add<Text>(popup, "message_txt");
        popup.price_txt = add<Text>(popup, "price_txt");
        popup.yes_btn = button(popup, "yes_btn");
        popup.no_btn = button(popup, "no_btn");
        return go;
    }

    static GameObject game_over_popup()
    {
        var go = root("game_over_GUI_popup");
        go.AddComponent<Image>();
        var popup = go.AddComponent<game_over_GUI>();
        // The field points at a component on the popup's own root, so Share's coroutine runs on
        // this object.
        popup.shareScreenshot = go.AddComponent<ShareScreenshot>();
        popup.BgWin = add<Image>(popup, "BgWin").gameObject;
        popup.BgFailed = add<Image>(popup, "BgFailed").gameObject;
        popup.WIN_GROUP = child(popup, "WIN_GROUP");
        popup.message_win_txt = add<Text>(popup.WIN_GROUP.transform, "message_win_txt");
        popup.FAILED_GROUP = child(popup, "FAILED_GROUP");
        popup.message_failed_txt = add<Text>(popup.FAILED_GROUP.transform, "message_failed_txt");
        popup.distance_txt = add<Text>(popup, "distance_txt");
        popup.record_txt = add<Text>(popup, "record_txt");
        // NEW RECORD is the starting text, set before any of the popup's scripts run.
        popup.record_txt.text = "NEW RECORD";
        popup.stars_3_ = add<stars_3>(popup, "stars_3_");
        // Exactly three stars, star_1 to star_3, at indices 0 to 2.
        popup.stars_3_.stars = new GameObject[3];
        for (int i = 0; i < 3; i++) popup.stars_3_.stars[i] = add<Image>(popup.stars_3_, "star_" + (i + 1)).gameObject;
        popup.effect_2_stars = child(popup, "effect_2_stars");
        popup.effect_3_stars = child(popup, "effect_3_stars");
        popup.chest_group = child(popup, "chest_group");
        // The chest images are built as buttons too, so Program lists them whenever they become
        // active.
        popup.open_chest_btn = button(popup.chest_group.transform, "open_chest_btn");
        popup.chest_img_win = button(popup.chest_group.transform, "chest_img_win").gameObject;
        popup.chest_img_failed = button(popup.chest_group.transform, "chest_img_failed").gameObject;
        popup.button_container = child(popup, "button_container");
        // Home, replay, next and share sit under button_container, so hiding the container hides
        // all four.
        popup.home_btn = button(popup.button_container.transform, "home_btn");
        popup.replay_btn = button(popup.button_container.transform, "replay_btn");
        // replay_btn_txt is a child of replay_btn itself.
        popup.replay_btn_txt = add<Text>(popup.replay_btn, "replay_btn_txt");
        popup.next_btn = button(popup.button_container.transform, "next_btn");
        popup.share_btn = button(popup.button_container.transform, "share_btn");
        popup.coin_icon = add<Image>(popup, "coin_icon").gameObject;
        popup.soft_txt = add<Text>(popup, "soft_txt");
        popup.exp_icon = add<Image>(popup, "exp_icon").gameObject;
        popup.exp_txt = add<Text>(popup, "exp_txt");
        popup.SearchBox = child(popup, "SearchBox");
        // close_btn is kept as a GameObject and is a direct child of the popup.
        popup.close_btn = button(popup, "close_btn").gameObject;
        return go;
    }
}
