/*
 * Drives the end-of-race popup. The static load clones the prefab under share_GUI, configures the
 * win or failed groups, star effects, message texts and distance, and rewires its buttons with
 * fresh listeners. The chest pops in after two seconds while the button row stays hidden. Opening
 * the chest, through its button or its image, hides the chest, reveals the buttons and pays soft
 * coins and experience scaled by the result, the completion and any new record. Sharing hides the
 * backgrounds and buttons for the screenshot and restores them in the share callback.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class game_over_GUI : MonoBehaviour {
    // REF
    public GameObject WIN_GROUP;
    public GameObject FAILED_GROUP;
    public GameObject chest_group;
    public GameObject button_container;

    public Text exp_txt;
    public Text soft_txt;
    public Text message_failed_txt;
    public Text message_win_txt;
    public Text replay_btn_txt;

    public Text distance_txt;
    public Text record_txt;

    public Button home_btn;
    public Button replay_btn;
    public Button next_btn;
    public Button share_btn;
    public Button open_chest_btn;

    public stars_3 stars_3_;
    public GameObject chest_img_failed;
    public GameObject chest_img_win;
    [HideInInspector]
    public GameObject chest_img;

    public GameObject coin_icon;
    public GameObject exp_icon;
    public GameObject effect_2_stars;
    public GameObject effect_3_stars;

    public static game_over_GUI Instance { get; private set; }
    // VARIABLE
    public bool is_win;
    public int stars;
    /// <summary>
    /// open_chest appends " (New Record x2)" to this text before passing it to the receive popup.
    /// </summary>
    public string message_for_popup = string.Empty;
    public ShareScreenshot shareScreenshot;
    public GameObject BgWin;
    public GameObject BgFailed;
    public GameObject SearchBox;
    public GameObject close_btn;

    private void Awake() {
        Instance = this;
    }

    // Use this for initialization
    void Start() {
        shop_GUI.router_GUI(coin_icon, soft_txt, exp_icon, exp_txt);
    }

    // Update is called once per frame
    void Update() {

    }

    IEnumerator show_chest_with_effect_work() {
        // WaitForSeconds counts scaled time, so a changed Time.timeScale stretches or shortens
        // this delay.
        yield return new WaitForSeconds(2);
        chest_group.SetActive(true);
        // Zero scale keeps the chest invisible until effect_popup_show starts and tweens it up
        // from 0.6.
        chest_img.transform.localScale = Vector3.zero;
        chest_img.AddComponent<effect_popup_show>();
    }

    public void show_chest_with_effect() {
        StartCoroutine(show_chest_with_effect_work());
    }

    void open_chest() {
        chest_group.SetActive(false);
        button_container.SetActive(true);

        float exp_get = 0;
        float soft_get = 0;
        float exp_shown = 0;

        // A win at 0.8 completion with a new record gives a soft value of 0.015 × 0.8 × 2 = 0.024,
        // and the shown experience is 0.015 × 24000 = 360; a loss shows 120.
        float new_record_multi = 1;
        if (game_play_controller.is_new_record) {
            new_record_multi = 2;
            message_for_popup += " (New Record x2)";
        }
        int type;
        if (is_win) {
            exp_get = 0.015f;
            soft_get = 0.015f * game_play_controller.percent_complete * new_record_multi;
            type = 1;
        }
        else {
            exp_get = 0.005f;
            soft_get = 0.005f * game_play_controller.percent_complete * new_record_multi;
            type = 0;
        }
        exp_shown = exp_get * 24000;

        // The soft value is multiplied by the rate from money_controller to get the coins added to
        // the balance.
        var soft_coins = soft_get * money_controller.RATE_usd_SOFT_currency_with_coin_gain();
        money_controller.balance_SOFT += soft_coins;

        // type passes 1 for a win and 0 for a loss, and the hard amount is 0.
        receive_GUI_popup.load(message_for_popup, 0, -1, soft_coins, type, exp_shown, exp_get, null, true);

        money_controller.save_exp(exp_get);
    }

    public static void load(bool is_win, string message, int stars, string share_txt) {

        var popup_obj = resources_controller_v1.load_prefab_CLONE("popup/game_over_GUI_popup", share_GUI.Instance.transform, true);
        var popup = popup_obj.GetComponent<game_over_GUI>();
        social_share_GUI.share_txt = share_txt;

        // A win with fewer than 3 stars shows Next in place of Replay, and both buttons call
        // Replay; a loss shows RETRY and a 3-star win shows AGAIN.
        bool is_next = is_win && stars < 3;

        // REF
        popup.is_win = is_win;
        // The on-screen text always uses message, but on a loss the reward popup gets a fixed
        // phrase.
        popup.message_for_popup = (is_win) ? message : "for your good effor";
        popup.stars = stars;
        popup.WIN_GROUP.SetActive(is_win);
        popup.FAILED_GROUP.SetActive(!is_win);
        popup.effect_2_stars.SetActive(stars == 2);
        popup.effect_3_stars.SetActive(stars == 3);

        // Both texts get the same message, and only the one matching the result stays visible.
        popup.message_failed_txt.text =
            popup.message_win_txt.text = message;
        popup.message_win_txt.gameObject.SetActive(is_win);
        popup.message_failed_txt.gameObject.SetActive(!is_win);

        popup.distance_txt.text = game_play_controller.distance + "m";
        popup.record_txt.gameObject.SetActive(game_play_controller.is_new_record);
        popup.button_container.SetActive(false);
        // Each listener list is cleared before a handler is added, so a click runs a single
        // runtime handler.
        popup.home_btn.onClick.RemoveAllListeners();
        popup.home_btn.onClick.AddListener(() => {
            racing_controller.Home();
            analytics_v3.log("game_over", "home", string.Empty);
        });

        // replay button
        popup.replay_btn.gameObject.SetActive(!is_next);
        popup.replay_btn_txt.text = (is_win) ? "AGAIN" : "RETRY";
        popup.replay_btn.onClick.RemoveAllListeners();
        popup.replay_btn.onClick.AddListener(() => {
            racing_controller.Replay();
            analytics_v3.log("game_over", "replay", string.Empty);
        });
        popup.next_btn.gameObject.SetActive(is_next);
        popup.next_btn.onClick.RemoveAllListeners();
        popup.next_btn.onClick.AddListener(() => {
            racing_controller.Replay();
            analytics_v3.log("game_over", "next", string.Empty);
        });
        popup.share_btn.onClick.RemoveAllListeners();
        popup.share_btn.onClick.AddListener(() => {
            popup.shareWork();
        });

        popup.stars_3_.set_stars(stars);

        // open chest
        popup.chest_group.SetActive(false);
        popup.open_chest_btn.onClick.RemoveAllListeners();
        popup.open_chest_btn.onClick.AddListener(() => {
            popup.open_chest();
            analytics_v3.log("game_over", "open_chest", "btn");
        });
        popup.chest_img_failed.SetActive(!is_win);
        popup.chest_img_win.SetActive(is_win);
        // The image is picked after the win and failed images are toggled, so its click handler is
        // wired on the visible one.
        popup.chest_img = (is_win) ? popup.chest_img_win : popup.chest_img_failed;
        popup.chest_img.GetComponent<Button>().onClick.RemoveAllListeners();
        popup.chest_img.GetComponent<Button>().onClick.AddListener(() => {
            popup.open_chest();
            analytics_v3.log("game_over", "open_chest", "image");
        });

        // The search box and close button are shown only while a screenshot is taken.
        popup.SearchBox.SetActive(false);
        popup.close_btn.SetActive(false);

        // effect fade
        effect_fade_v1.init(popup_obj);
        // effect_fade_v1.init is called before the component is fetched, and the chest timer
        // starts after the fade begins.
        popup.GetComponent<effect_fade_v1>().show_fade_in_from_new();
        popup.show_chest_with_effect();
    }

    private void hideForScreenShot()
    {
        // These toggles are reversed by showForScreenshot, which turns both backgrounds and the
        // button row back on.
        BgWin.SetActive(false);
        BgFailed.SetActive(false);
        button_container.SetActive(false);
        SearchBox.SetActive(true);
        close_btn.SetActive(true);
    }

    private void showForScreenshot()
    {
        BgWin.SetActive(true);
        BgFailed.SetActive(true);
        button_container.SetActive(true);
        SearchBox.SetActive(false);
        close_btn.SetActive(false);
    }
    public void shareWork()
    {
        hideForScreenShot();
        // The layout is restored only in the callback, so it stays in screenshot mode until Share
        // reports back.
        shareScreenshot.Share(social_share_GUI.GetMessage(), () => {
            showForScreenshot();
        });
        // The action label joins without a separator, so a win logs "game_overwin".
        analytics_v3.log("share", "game_over" + (is_win ? "win" : "lose"), string.Empty);
    }
}
