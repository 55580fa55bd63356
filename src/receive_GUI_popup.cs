/*
 * Shows a reward popup. load clones the prefab under share_GUI and calls set_data. set_data stores
 * the amounts, shows only the rows with positive amounts, picks the preview images by index and
 * schedules a sound. Pressing close or OK runs effect_and_close: it spawns an earning effect from
 * each preview toward the matching shop_GUI icon, hides the buttons, waits for the slowest effect
 * and then closes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class receive_GUI_popup : popup_core
{
    public GameObject close_btn;
    public GameObject close_panel;
    public GameObject ok_btn;
    int gold_index = -1;
    int coin_shop_index = -1;
    float gold_amount;
    double coin_amount;
    float exp_amount;
    float amount_usd = 0;
    bool is_close_outside = true;

    [Header("AUTO SET")]
    public GameObject preview_gold_obj;
    public GameObject preview_coin_obj;
    usd_split us;
    public List<GameObject> list_gold_img;
    public List<GameObject> list_coin_shop_img;
    public UnityEngine.UI.Text gold_amount_txt;
    public UnityEngine.UI.Text coin_amount_txt,exp_amount_txt, message_txt;
    public GameObject exp_icon;
    public float time_delay_sound;

    #region EVENT MOBILE
    // Start is called before the first frame update
    void Start()
    {
        // RemoveAllListeners drops only runtime listeners, and both buttons lead to
        // effect_and_close. Start runs after load has already called set_data.
        close_btn.GetComponent<Button>().onClick.RemoveAllListeners();
        close_btn.GetComponent<Button>().onClick.AddListener(()=> {
            effect_and_close();
        });

        ok_btn.GetComponent<Button>().onClick.RemoveAllListeners();
        ok_btn.GetComponent<Button>().onClick.AddListener(() => {
            effect_and_close();
        });
    }

    // Update is called once per frame
    void Update()
    {

    }
    #endregion

    public static void load(string message, float gold_amount = 0, int gold_index = -1, double coin_amount = 0, int coin_shop_index = -1, float exp_amount = 0, float amount_usd = 0, usd_split us = null, bool is_close_outside = true)
    {
        GameObject go = resources_controller_v1.load_prefab_CLONE("popup/receive_GUI", share_GUI.Instance.transform, false);
        receive_GUI_popup receive_GUI_popup_script = go.GetComponent<receive_GUI_popup>();

        // Set before set_data because set_sound reads it, delaying the sound to a quarter of the
        // popup's default show time.
        receive_GUI_popup_script.time_delay_sound = effect_popup_show.time_duration_default / 4f ;
        receive_GUI_popup_script.set_data(message, gold_amount, gold_index, coin_amount, coin_shop_index, exp_amount, amount_usd , us, is_close_outside);

    
        receive_GUI_popup_script.show(false);
    }

    /// <summary>
    /// An index of -1, or one past the list, hides every image and leaves that preview object as it
    /// was. The earning effect starts from that preview.
    /// </summary>
    void set_preview(int index_gold, int index_coin_shop)
    {
        for(int i = 0; i < list_gold_img.Count; i++)
        {
            list_gold_img[i].SetActive(i == index_gold);
            if (i == index_gold)
            {
                preview_gold_obj = list_gold_img[i];
            }
        }  


        for(int i = 0; i < list_coin_shop_img.Count; i++)
        {
            list_coin_shop_img[i].SetActive(i == index_coin_shop);
            if(i == index_coin_shop)
            {
                preview_coin_obj = list_coin_shop_img[i];
            }
        }
        
    }


    /// <summary>
    /// Gold takes precedence when both indices are set: index 0 plays the low shine and any other
    /// index the high one. Coin alone plays coin_earning_one at scale 3.
    /// </summary>
    void set_sound(int index_gold, int index_coin_shop)
    {
        helper.LOG_EDITOR(index_gold + " " + index_coin_shop);
        AudioSource audio_source = null;
        float play_scale = 1;
        if (index_gold >= 0)
        {
            if(index_gold == 0)
            {
                audio_source = SoundManager.Instance.gold_shin_low;
            }
            else
            {
                audio_source = SoundManager.Instance.gold_shin_high;
            }
         
        }
        else if (index_coin_shop >= 0)
        {
            audio_source = SoundManager.Instance.coin_earning_one;
            play_scale = 3;
        }

        SoundManager.Instance.StartCoroutine(SoundManager.Instance.play_scale_delay(audio_source, play_scale, time_delay_sound));
        
    }

    void set_data(string message, float gold_amount = 0, int gold_index = -1, double coin_amount = 0
      , int coin_shop_index = -1, float exp_amount = 0, float amount_usd = 0, usd_split us = null, bool is_close_outside = true)
    {
        this.gold_amount = gold_amount;
        this.gold_index = gold_index;

        this.coin_amount = coin_amount;
        this.coin_shop_index = coin_shop_index;

        this.exp_amount = exp_amount;
        
        this.amount_usd = amount_usd;
        this.us = us;
        this.is_close_outside = is_close_outside;
        // A row appears only when its amount is above zero, while the preview images follow the
        // indices.
        gold_amount_txt.transform.parent.gameObject.SetActive(gold_amount > 0);
        gold_amount_txt.text = helper.format_short_money(gold_amount);
        coin_amount_txt.transform.parent.gameObject.SetActive(coin_amount > 0);
        coin_amount_txt.text = helper.format_short_money(coin_amount);
        exp_amount_txt.transform.parent.gameObject.SetActive(exp_amount > 0);
        exp_amount_txt.text = helper.format_short_money(exp_amount);
        message_txt.text = message;
        close_btn.gameObject.SetActive(true);
        ok_btn.gameObject.SetActive(true);
        set_preview(gold_index, coin_shop_index);

        set_sound(gold_index, coin_shop_index);
    }

    void effect_and_close()
    {
        // With both gold and coin, the dollar value is split through us, which must then be
        // non-null. With one kind, that kind gets all of amount_usd. Example: us with hard 3 and
        // soft 1 gives 3 to the gold effect and 1 to the coin effect. Exp always gets the full
        // amount_usd.
        bool two_effect = gold_index >= 0 && coin_shop_index >= 0;
        float amount_usd_soft = 0;
        float amount_usd_hard = 0;
        if (two_effect)
        {
            amount_usd_hard = us.usd_for_hard;
            amount_usd_soft = us.usd_for_soft;
        }
        else if (gold_index >= 0)
        {
            amount_usd_hard = amount_usd;
        }
        else if (coin_shop_index >= 0)
        {
            amount_usd_soft = amount_usd;
        }

        // Keeps the longest delay returned by any effect, so the popup closes only after the
        // slowest one. With no effect, the wait is zero.
        float max_time_delay = 0;
        if (gold_index >= 0)
        {
            GameObject image_end = shop_GUI.Instance.icon_gold;
            max_time_delay = effect_earning.spawn_GUI(effect_earning.TYPE.GOLD, preview_gold_obj, image_end, gold_amount, amount_usd_hard);
        }
        if (coin_shop_index >= 0)
        {
            float temp_time_delay = effect_earning.spawn_GUI(effect_earning.TYPE.COIN, preview_coin_obj, shop_GUI.Instance.icon_coin, coin_amount, amount_usd_soft);
            if (temp_time_delay > max_time_delay)
            {
                max_time_delay = temp_time_delay;
            }
        }

        if(exp_amount > 0)
        {
            float temp_time_delay = effect_earning.spawn_GUI(effect_earning.TYPE.EXP, exp_icon, shop_GUI.Instance.icon_exp, exp_amount, amount_usd);
            if (temp_time_delay > max_time_delay)
            {
                max_time_delay = temp_time_delay;
            }
        }
        
        StartCoroutine(close_delay(max_time_delay));
    }
    IEnumerator close_delay(float time_delay)
    {
        // The buttons are hidden first so that a second tap cannot spawn the effects again during
        // the wait.
        close_btn.SetActive(false);
        ok_btn.SetActive(false);
        yield return new WaitForSeconds(time_delay);
       close();
    }
    /// <summary>
    /// Public entry into the same collect-and-close flow the buttons use.
    /// </summary>
    public void get_things()
    {
        effect_and_close();
    }

}
