/*
 * Keeps one persistent game controller alive across scenes. Other scripts reach it through the
 * static Instance to show ads, grant video rewards, finish a level, run the timed wing bonus and
 * manage the stored NO2 count. On startup, and again on each scene that has a home_GUI, it
 * restarts the device routine and clones a fresh video button. Update then polls ad readiness to
 * reveal that button. Every reward path writes straight into money_controller balances and
 * experience.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using System;
using System.Collections.Generic;

public class game_controller : MonoBehaviour
{
    public static int           count_interstitial = 0;

    public static game_controller Instance { get; private set; }

    public delegate void            action_after_popup  ();

    //--- ADS ---
    [Header("--- ADS ---")]

    [HideInInspector]
    public Button                   btn_video;

    private float                   video_check_time    = 0;
    private bool                    is_init_video_ads   = false;
    private float                   beat_time           = 2f;

    public enum TYPE_VIDEO_REWARD : int { SOFT, HARD };
    private TYPE_VIDEO_REWARD       last_video_reward_type;

    [HideInInspector]
    public GameObject               play_popup_clone;

    public GameObject               game_over_effect;

    /// <summary>
    /// The first controller to wake becomes Instance; any later copy, such as one from reloading
    /// the starting scene, destroys its own GameObject so only one survives.
    /// </summary>
    void Awake() 
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else if (Instance != null)
        {
            Destroy(gameObject);
        }
    }

    void Start()
    {
        // Survives scene loads so Instance, the sceneLoaded handler and the polling state carry
        // over.
        DontDestroyOnLoad(gameObject);
        
        string_localized.LANGUAGE_INIT();
        
        device.begin_async();

        Instance.init_btn_video_share();

        // Each later Home scene gets the same: the gift clock and a video button of its own.
        UnityEngine.SceneManagement.SceneManager.sceneLoaded += (scene, mode) =>
        {
            if (home_GUI.Instance == null) return;
            device.begin_async();
            init_btn_video_share();
        };
    }

    void Update()
    {
        check_video_ads_beat();
    }

    void LateUpdate()
    {

    }

    static bool is_need_check_time_server = true;

    public static game_controller instance()
    {
        return Instance;
    }

    /// <summary>
    /// Returns the SOFT balance only; HARD currency is not counted here or in is_enought_money.
    /// </summary>
    public double get_money_unit()
    {
        return money_controller.balance_SOFT;
    }

    public void set_money_unit(double money_unit_add, float usd_spend = 0f)
    {
        money_controller.set_money_unit(money_unit_add, usd_spend);
    }

    bool is_enought_money(int price_unit)
    {
        return get_money_unit() >= price_unit;
    }

    /// <summary>
    /// Reads the device's local clock with DateTime.Now, then enables the gift button when a home
    /// GUI is given.
    /// </summary>
    public static void gift_check_server_time(home_GUI g_GUI)
    {
        daily_reward_v2.set_server_time(DateTime.Now);

        if (g_GUI != null) g_GUI.active_gift_btn();
    }

    fb get_fb()
    {
        return Instance.GetComponent<fb>();
    }
    
    public void more_game()
    {
        string url = "http://play.google.com/store/apps/dev?id=0000000000000000000";
        Application.OpenURL(url);
        analytics_v3.log("more_game", string.Empty, string.Empty);
    }

    public void rate()
    {
        string url = constants.URL_STORE_ANDROID;
        Application.OpenURL(url);
        analytics_v3.log("rate", GameManager.count_play_finish.ToString(), string.Empty);
    }

    public void like()
    {
        get_fb().OpenFacebookPage();
        analytics_v3.log("like", string.Empty, string.Empty);
    }

    public void youtube()
    {
        Application.OpenURL("https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID");
    }

    /// <summary>
    /// Needs home_GUI.Instance to exist. An Image already on the prefab is reused rather than
    /// duplicated, so bg always replaces its sprite.
    /// </summary>
    public void show_ask_popup(string message, int price, Sprite bg, cong_event ae)
    {
        GameObject p_div = resources_controller_v1.load_prefab_CLONE("popup/ask_popup", home_GUI.Instance.transform, false);
        p_div.GetComponent<ask_popup_v0_1>().show_message(message, price, ae);
        
        Image image;
        if (p_div.GetComponent<Image>() == null)
            image = p_div.AddComponent<Image>();
        else
            image = p_div.GetComponent<Image>();

        image.sprite = bg;
    }

    unity_ads get_unity_ads()
    {
        return this.gameObject.GetComponent<unity_ads>();
    }

    bool is_interstitial_ready { get { return true; } }

    public void show_ads_interstitial()
    {
        print("show_ads_interstitial");

        // Players who removed ads or bought VIP get no interstitial; the attempt is still logged
        // as blocked.
        if (money_controller.is_remove_ads || VIP_controller.is_bought)
        {
            analytics_v3.log("interstitial", "blocked", string.Empty);
            return;
        }

        NAdManager.Instance.ShowAdmodInter();
    }

    public IEnumerator show_ads_interstitial_delay(float time_delay_seconds = 1f)
    {
        yield return new WaitForSeconds(time_delay_seconds);
        show_ads_interstitial();
    }

    public void hide_ads_banner()
    {
    }

    public void show_ads_banner(bool is_from_close_popup = false)
    {
    }

    public IEnumerator show_ads_banner_delay(float time_delay_seconds = 1f)
    {
        yield return new WaitForSeconds(time_delay_seconds);
        show_ads_banner(false);
    }

    public void init_btn_video_share()
    {
        // Needs share_GUI.Instance. Clearing is_init_video_ads makes check_video_ads_beat hide the
        // new button and attach its click listener on the next frame.
        GameObject g = resources_controller_v1.load_prefab_CLONE("video_btn_sign", share_GUI.Instance.transform, false);
        btn_video = g.GetComponent<Button>();
        is_init_video_ads = false;
    }

    /// <summary>
    /// The click listener is attached once to each button, and the button starts hidden. While the button is
    /// hidden, ad readiness is polled every beat_time seconds (2). Once the button is shown,
    /// polling stops.
    /// </summary>
    void check_video_ads_beat()
    {
        if (btn_video == null) return;

        if (!is_init_video_ads)
        {
            // Set before the listener is added, so each button gets exactly one listener; only
            // init_btn_video_share clears it again.
            is_init_video_ads = true;

            btn_video.onClick.AddListener(() => { show_video_ads(false, "home"); });

            btn_video.gameObject.SetActive(false);
        }

        // Nothing here hides the button again, so after the first ready check it stays visible
        // until it is replaced.
        if (btn_video.IsActive()) return;

        // With video_check_time starting at 0, the first check happens once Time.time passes 2.
        // For example, a last check at 3.0 and a frame at 5.1 give 2.1 > 2, so it checks again.
        if (Time.time - video_check_time > beat_time)
        {
            video_check_time = Time.time;

            if (is_video_ready) btn_video.gameObject.SetActive(true); 
        }
    }

    bool is_video_ready
    {
        get 
        { 
            return Advertisement.IsReady();
        }
    }

    /// <summary>
    /// Reports readiness from the button's visibility rather than asking the ad service, so it is
    /// false until a button exists and has been revealed.
    /// </summary>
    public bool is_video_ready_for_popup()
    {
        if (btn_video == null) return false;

        return btn_video.IsActive();
    }

    public void show_video_ads(bool is_HARD_reward = false, string refer= "")
    {
        // The reward type is kept in a field because the ad callback reads it later; a second call
        // before that callback changes which reward is paid.
        last_video_reward_type = is_HARD_reward ? TYPE_VIDEO_REWARD.HARD : TYPE_VIDEO_REWARD.SOFT;
        NAdManager.Instance.ShowAdRewardUnity(() =>
        {
            popup_bonus_video();
        });
    }

    public void popup_bonus_video()
    {
        analytics_v3.log("video", "bonus", last_video_reward_type == TYPE_VIDEO_REWARD.HARD ? "HARD" : "SOFT");

        if (last_video_reward_type == TYPE_VIDEO_REWARD.HARD)
        {
            // HARD rewards split a 0.1 USD value between HARD and SOFT balances; the same split is
            // passed to the popup.
            usd_split us = money_controller.split_hard_soft(0.1f);
            money_controller.balance_HARD += us.hard;
            money_controller.balance_SOFT += us.soft;

            receive_GUI_popup.load(helper.Capitalize(string_localized.reward() + " video"), us.hard, 0, us.soft, 0, 2400f, 0.1f, us, true);
            money_controller.save_exp(0.1f);
        }
        else
        {
            float us = 0.1f;
            // SOFT rewards convert 0.1 USD at the current coin rate; at a rate of 1000 this adds
            // 100 SOFT.
            double buck_unit = us * money_controller.RATE_usd_SOFT_currency_with_coin_gain();  
            money_controller.balance_SOFT += buck_unit;
            
            receive_GUI_popup.load(helper.Capitalize(string_localized.reward() + " video"), 0, -1, buck_unit, 0, 2400f, 0.1f, null, true);
            money_controller.save_exp(0.1f);
        }

        // Refreshes the home screen only when one exists, so the balance shown matches the new
        // amounts.
        if (home_GUI.Instance != null) home_GUI.Instance.refresh();
    }

    public void show_removed_ads_popup()
    {
        GameObject popup = resources_controller_v1.load_prefab_CLONE("popup/ads_remove_popup", home_GUI.Instance.transform, false);
        popup.gameObject.SetActive(true);
    }

    public delegate void parental_gates_callback();
    
    public void show_parental_gates_popup(string delivery_to_str, parental_gates_callback pgc)
    {
        pgc();
    }

    public void game_over_success(float total_run, int stars = 0)
    {
        string great = string.Empty;

        // Values 1 to 3 choose specific praise; any other value falls to well_played.
        switch (helper.random(1, 4))
        {
            case 1: great = string_localized.great_(); break;
            case 2: great = string_localized.well_done() + "!"; break;
            case 3: great = string_localized.good_job() + "!"; break;
            default: great = string_localized.well_played() + "!"; break;
        }

        String message = "YOU WIN! " + great + " " + string_localized.best_score() + " " + Mathf.RoundToInt(total_run);

        game_over_GUI.load(true, great.ToUpper(), stars, message);

        SoundManager.Instance.stop_level_music();

        SoundManager.Instance.play_scale(SoundManager.Instance.win_male, 1f);
        SoundManager.Instance.play_scale(SoundManager.Instance.success, 1f);

        // Both ad coroutines wait for the fade duration so the ads appear after the game-over
        // screen fades.
        StartCoroutine(show_ads_interstitial_delay(effect_fade_v1.time_duration));
        StartCoroutine(show_ads_banner_delay(effect_fade_v1.time_duration));

        analytics_v3.log("game_over", "success", string.Empty);
    }

    public void game_over_failed(String reason_failed, float total_run, int stars)
    {
        // reason_failed must not be null, since it is upper-cased here and has its spaces turned
        // into underscores for analytics.
        String message = reason_failed.ToUpper() + "! " + string_localized.my_score() + " " + Mathf.RoundToInt(total_run);

        game_over_GUI.load(false, reason_failed.ToUpper(), stars, message);

        SoundManager.Instance.stop_level_music();

        SoundManager.Instance.play_scale(SoundManager.Instance.failure, 2f);

        StartCoroutine(show_ads_interstitial_delay(effect_fade_v1.time_duration));
        StartCoroutine(show_ads_banner_delay(effect_fade_v1.time_duration));

        analytics_v3.log("game_over", "failed", reason_failed.Replace(" ", "_"));
    }

    /// <summary>
    /// Starting at minus the duration keeps both wings inactive at launch: at Time.time 0 the gap
    /// is 2, which is not below 2.
    /// </summary>
    private float last_time_wing_level_1 = -WING_TIME_DURATION;
    private float last_time_wing_level_2 = -WING_TIME_DURATION;

    private const float WING_TIME_DURATION = 2f;

    /// <summary>
    /// True for 2 seconds after the matching effect_wing_work call.
    /// </summary>
    public bool is_wing_work_level_1
    {
        get { return Time.time - last_time_wing_level_1 < WING_TIME_DURATION; }
    }

    public bool is_wing_work_level_2
    {
        get { return Time.time - last_time_wing_level_2 < WING_TIME_DURATION; }
    }

    public void effect_wing_work(bool is_level_2 = false)
    {
        // The timestamp is updated even when no play GUI exists, so the wing still counts as
        // working.
        if (is_level_2)
        {
            last_time_wing_level_2 = Time.time;
        }
        else
        {
            last_time_wing_level_1 = Time.time;
        }

        if (play_GUI.Instance != null)
        {
            play_GUI.Instance.show_wing_effect(is_level_2);

            // Level 2 pays five times level 1. The EXP effect shows earn_EXP times 24000, which is
            // 48 for level 2 and 9.6 for level 1.
            float earn_EXP = is_level_2 ? 0.002f : 0.0004f;
            double earn_SOFT = earn_EXP * money_controller.RATE_usd_SOFT_currency_with_coin_gain();

            money_controller.balance_SOFT += earn_SOFT;

            // Both effects also need shop_GUI.Instance for their target icons.
            effect_earning.spawn_GUI(effect_earning.TYPE.COIN, play_GUI.Instance.earning_effect_port, shop_GUI.Instance.icon_coin, earn_SOFT, earn_EXP);
            effect_earning.spawn_GUI(effect_earning.TYPE.EXP, play_GUI.Instance.earning_effect_port, shop_GUI.Instance.icon_exp, earn_EXP * 24000f, earn_EXP);

            money_controller.save_exp(earn_EXP);

            SoundManager.Instance.play_scale(SoundManager.Instance.coin_earning_one, 2f);
        }

        analytics_v3.log("play", "effect_wing", is_level_2.ToString());
    }

    public void close_all_GUI()
    {
        // Needs HomeManager.Instance and its panels; only the home_GUI part below is guarded
        // against a missing instance.
        HomeManager.Instance.mapPanel.SetActive(false);
        HomeManager.Instance.vehiclePanel.SetActive(false);
        HomeManager.Instance.vehiclePanel.GetComponent<vehicle_selector>().unlock_btn.gameObject.SetActive(false);
        HomeManager.Instance.upgradeCarPanel.SetActive(false);
        HomeManager.Instance.rank_panel.SetActive(false);
        HomeManager.Instance.IAPPanel.SetActive(false);

        if (home_GUI.Instance != null)
        {
            if (daily_reward_v2.Instance != null) daily_reward_v2.Instance.close();
            home_GUI.Instance.show_starter_btn(false);
        }

        badge_sign_manager.refresh_sign(badge_sign.TYPE.ALL);

        level_GUI.close_static();
    }

    //--------
    public static int NO2_MAX_AMOUNT { get { int n = money_controller.level_CURRENT.level + 2; return n < 10 ? n : 10; } }
    /// <summary>
    /// Stored in PlayerPrefs, with 3 when nothing is saved.
    /// </summary>
    public static int NO2_amount { get { return PlayerPrefs.GetInt("NO2_amount_444", 3); } set { PlayerPrefs.SetInt("NO2_amount_444", value); } }
    /// <summary>
    /// Uses NO2_amount as an index into list_levels_data, so the count must stay within that list.
    /// </summary>
    public static double NO2_RATE_INCREASE_PRICE { get { return money_controller.list_levels_data[NO2_amount].gain_percent; } }

    /// <summary>
    /// The minimum expected count is 2 below level 2 and 3 from level 2 on; below that, a purchase
    /// is needed.
    /// </summary>
    public static bool NO2_is_need_buy
    {
        get
        {
            if (money_controller.level_CURRENT.level < 2) return NO2_amount < 2;
            else return NO2_amount < 3;
        }
    }

    /// <summary>
    /// NO2_MAX_AMOUNT is level + 2 capped at 10: level 3 gives 5, and level 9 gives 10.
    /// </summary>
    public static bool NO2_is_MAX
    {
        get
        {
            return NO2_amount >= NO2_MAX_AMOUNT;
        }
    }

    public static void NO2_refill_for_VIP()
    {
        if (!VIP_controller.is_bought ) return;

        float VIP_nitros_precentage = 0.5f;
        // Since NO2_MAX_AMOUNT never exceeds 10, half of it is at most 5, and the floor below
        // raises it to 5, so the target is always 5.
        float max_nitros_gain_by_VIP = NO2_MAX_AMOUNT * VIP_nitros_precentage;

        if (max_nitros_gain_by_VIP < 5)
            max_nitros_gain_by_VIP = 5;

        // The target is only topped up and never reduced. With 2 stored, bonus is 3 and the count
        // becomes 5; with 6 stored nothing changes.
        float bonus = max_nitros_gain_by_VIP - NO2_amount;

        if (bonus > 0)
        {
            NO2_amount += Mathf.RoundToInt(bonus);
            analytics_v3.log("VIP", "refill_NO2", bonus.ToString());
        }

        // The NO2 display is shown whether or not a refill happened.
        if (home_GUI.Instance != null)
            home_GUI.Instance.show_NO2(true);
    }
}
