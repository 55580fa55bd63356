/*
 * Runs the car upgrade panel for the selected vehicle. It has four upgrade tracks (engine, speed,
 * suspension and fuel), and each track has a per-vehicle level in PlayerPrefs, a price table, a
 * button and a completed check mark. Enabling the panel refreshes labels, prices and effects. A
 * button press goes through choose_and_upgrade: SetChooseItem sets _type, then Upgrade runs the
 * matching purchase and refreshes the panel. update_UI then puts a badge on at most one button to
 * suggest the next upgrade. Level keys and prices follow vehicle_selector.selected_vehicle at the
 * moment they are read.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class UpgradeCar : MonoBehaviour
{
    /// <summary>
    /// Indexed by track: 0 engine, 1 speed, 2 suspension, 3 fuel. The price texts, check images and
    /// upgrade_btn entries follow the same order.
    /// </summary>
    public UpgradeItem[] _item;
    public Text  price_txt_1;
    public Text price_txt_2;
    public Text price_txt_3;
    public Text price_txt_4;

    public List<GameObject> upgrade_btn;

    public GameObject check_img_1;
    public GameObject check_img_2;
    public GameObject check_img_3;
    public GameObject check_img_4;

    /// <summary>
    /// The track chosen last by SetChooseItem; Upgrade reads it to pick which purchase to run.
    /// </summary>
    public int _type = 0;

    [System.Serializable]
    public class UpgradeItem
    {
        [System.Serializable]
        public enum TYPE_UPGRADE
        {
            ENGINE = 0,
            WHEEL = 1,
            SUSPENSION = 2,
            FUEL = 3
        }

        public Text levelInfo;
        public Image _border;
        public Image icon;
        public TYPE_UPGRADE type_upgrade;
        public string _content;

        // properties..
        public double[] price
        {
            get
            {
                // Per-step cost weight of each track; an unmatched type keeps 0, which makes every
                // price 0.
                float percent = 0f;

                switch(type_upgrade)
                {
                    case TYPE_UPGRADE.ENGINE:
                        percent = 0.1f;
                        break;
                    case TYPE_UPGRADE.WHEEL:
                        percent = 0.04f;
                        break;
                    case TYPE_UPGRADE.SUSPENSION:
                        percent = 0.07f;
                        break;
                    case TYPE_UPGRADE.FUEL:
                        percent = 0.06f;
                        break;
                }

                // Rebuilt on every read, with ten entries, one per step. Entry i costs percent ×
                // (i+1) × rate × gain, so with rate 1000 and gain 1 the engine's third step (i =
                // 2) costs 0.1 × 3 × 1000 = 300.
                double[] data = new double[10];

                // Cost scales with the level that the selected vehicle requires, not with the
                // player's level.
                int level_required = garage_selector_GUI.get_vehicle_level_required(vehicle_selector.selected_vehicle);
                double _percent = money_controller.list_levels_data[level_required].gain_percent;

                for (int i = 0; i < data.Length; i++)
                {
                    data[i] = (percent) * (i + 1) * money_controller.RATE_USD_SOFT_CURRENCY * _percent;
                }

                return data;
            }
        }
    }

    public static UpgradeCar Instance
    {
        get
        {
            // Fetched from the HomeManager panel on every read rather than cached.
            return HomeManager.Instance.upgradeCarPanel.GetComponent<UpgradeCar>();           
        }
    }

    // Use this for initialization
    void Awake()
    {
        
    }

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnEnable()
    {
        LoadUpgrade();

        // Called from 3 down to 0 so that every track's price text and button state is refreshed
        // and _type ends on the engine.
        SetChooseItem(3);
        SetChooseItem(2);
        SetChooseItem(1);
        SetChooseItem(0);

        set_effect_upgrade();
        update_UI();
    }

    /// <summary>
    /// Records the track for Upgrade and refreshes that track's price text. Once a track is maxed,
    /// its button hides and its check mark shows. An index outside 0 to 3 only sets _type and
    /// redoes the effects.
    /// </summary>
    public void SetChooseItem(int _index)
    {
        _type = _index;

        bool is_update_max = false;

        if(_index == 0)
        {
            set_engine_price();

            is_update_max = is_engine_update_max;

            upgrade_btn[0].SetActive(!is_update_max);
            check_img_1.SetActive(is_update_max);
        }
        else if(_index == 1)
        {
            set_speed_price();

            is_update_max = is_Speed_update_max;

            upgrade_btn[1].SetActive(!is_update_max);
            check_img_2.SetActive(is_update_max);
        }
        else if (_index == 2)
        {
            set_suspension_price();

            is_update_max = is_Suspension_update_max;

            upgrade_btn[2].SetActive(!is_update_max); 
            check_img_3.SetActive(is_update_max);
        }
        else if (_index == 3)
        {
            set_fuel_price();

            is_update_max = is_Fuel_update_max;

            upgrade_btn[3].SetActive(!is_update_max);
            check_img_4.SetActive(is_update_max);
        }

        set_effect_upgrade();
    }

    public void Upgrade()
    {
        // A _type outside 0 to 3 runs no purchase, but effects and badges still refresh.
        if (_type == 0)
            EngineUpgrade();
        else if (_type == 1)
            SpeedUpgrade();
        else if (_type == 2)
            SuspensionUpgrade();
        else if (_type == 3)
            FuelUpgrade();

        set_effect_upgrade();
        update_UI();
    }

    public void LoadUpgrade()
    {
        {
            // Labels show the next step, one above the stored level, so a fresh car reads +1.
            _item[0].levelInfo.text = "+" + (current_engine_level + 1);

            _item[1].levelInfo.text = "+" + (current_Speed_level + 1);

            _item[2].levelInfo.text = "+" + (current_Suspension_level + 1);

            _item[3].levelInfo.text = "+" + (current_Fuel_level + 1);
        }
    }

    public bool is_enought_money_upgrade_engine
    {
        // The price index is the current level, so this compares the balance against the cost of
        // the next step.
        get { return money_controller.balance_SOFT >= _item[0].price[current_engine_level]; }
    }

    /// <summary>
    /// When the track is maxed, nothing changes. When the step is affordable, its price is spent
    /// and the level is raised. Otherwise the in-app purchase screen opens, tagged with the track
    /// name. SetChooseItem then refreshes the price text and button either way.
    /// </summary>
    void EngineUpgrade()
    {
        if (is_engine_update_max)
        {
            // nothing here to do..
        }
        else
    	{
            if (is_enought_money_upgrade_engine)
            {
                // Both price reads happen before the increment, so the balance and the shop text
                // move by the same amount.
                money_controller.balance_SOFT -= _item[0].price[current_engine_level];
                shop_GUI.Instance.set_money_text(0, -_item[0].price[current_engine_level], 0);

                current_engine_level++;
                _item[0].levelInfo.text = "+" + (current_engine_level + 1);

                SoundManager.Instance.play_scale(SoundManager.Instance.upgrade);
            }
            else
            {
                HomeManager._homeManager.OpenIAP("engine_upgrade", ui_helper.PLACE.GARAGE);
            }
        }

        SetChooseItem(0);
    }

    public bool is_enought_money_upgrade_speed
    {
        get { return money_controller.balance_SOFT >= _item[1].price[current_Speed_level]; }
    }

    /// <summary>
    /// Same flow as EngineUpgrade, for track 1 and its Speed key.
    /// </summary>
    void SpeedUpgrade()
    {
        if (is_Speed_update_max)
        {
            // nothing here..
        }
        else
    	{
            if (is_enought_money_upgrade_speed)
            {
                money_controller.balance_SOFT -= _item[1].price[current_Speed_level];
                shop_GUI.Instance.set_money_text(0, -_item[1].price[current_Speed_level], 0);

                current_Speed_level++;
                
                _item[1].levelInfo.text = "+" + (current_Speed_level + 1);

                SoundManager.Instance.play_scale(SoundManager.Instance.upgrade);
            }
            else
            {
                HomeManager._homeManager.OpenIAP("speed_upgrade", ui_helper.PLACE.GARAGE);
            }
        }

        SetChooseItem(1);
    }

    public bool is_enought_money_upgrade_suspension
    {
        get { return money_controller.balance_SOFT >= _item[2].price[current_Suspension_level]; }
    }

    /// <summary>
    /// Same flow as EngineUpgrade, for track 2 and its Suspension key.
    /// </summary>
    void SuspensionUpgrade()
    {
        if (is_Suspension_update_max)
        {
            // nothing here..
        }
        else
    	{
            if (is_enought_money_upgrade_suspension)
            {
                money_controller.balance_SOFT -= _item[2].price[current_Suspension_level];
                shop_GUI.Instance.set_money_text(0, -_item[2].price[current_Suspension_level], 0);

                current_Suspension_level++;
                
                _item[2].levelInfo.text = "+" + (current_Suspension_level + 1);

                SoundManager.Instance.play_scale(SoundManager.Instance.upgrade);
            }
            else
          	{
          		HomeManager._homeManager.OpenIAP("suspension_upgrade", ui_helper.PLACE.GARAGE);
      		}
        }

        SetChooseItem(2);
    }

    public bool is_enought_money_upgrade_fuel
    {
        get { return money_controller.balance_SOFT >= _item[3].price[current_Fuel_level]; }
    }

    /// <summary>
    /// Same flow as EngineUpgrade, for track 3 and its Fuel key.
    /// </summary>
    void FuelUpgrade()
    {
        if (is_Fuel_update_max)
        {
            // nothing here..
        }
        else
    	{
            if (is_enought_money_upgrade_fuel)
            {
                money_controller.balance_SOFT -= _item[3].price[current_Fuel_level];
                shop_GUI.Instance.set_money_text(0, -_item[3].price[current_Fuel_level], 0);

                current_Fuel_level++;
               
                _item[3].levelInfo.text = "+" + (current_Fuel_level + 1);

                SoundManager.Instance.play_scale(SoundManager.Instance.upgrade);
            }
            else
          	{
                HomeManager._homeManager.OpenIAP("fuel_upgrade", ui_helper.PLACE.GARAGE);
            }
        }

        SetChooseItem(3);
    }

    /// <summary>
    /// Starts the async load of the scene named "Level" plus the saved SelectedLevel (for example
    /// Level3), logs the level and the vehicle, then clears the first-play flag.
    /// </summary>
    public void StartGame()
    {
        SoundManager.Instance.car_start();

        loading_GUI_v1.load();

        UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("Level" + PlayerPrefs.GetInt("SelectedLevel").ToString());

        // log for analytic purpose..
        analytics_v3.log("play", "level", PlayerPrefs.GetInt("SelectedLevel").ToString());

        analytics_v3.log("play", "vehicle", PlayerPrefs.GetInt("SelectedCar").ToString());
    
        if (is_fist_time_play)
        {
            is_fist_time_play = false;
        }
    }

    public static bool is_fist_time_play
    {
        // Stored inverted: 0 or a missing key means first play, and setting false writes 1.
        get { return PlayerPrefs.GetInt("is_fist_time_play", 0) == 0; }
        set { PlayerPrefs.SetInt("is_fist_time_play", value ? 0 : 1); }
    }

    int current_engine_level
    {
        get 
        {
            // Stored per vehicle under "Engine" plus the vehicle index. A value above the top step
            // (game_data.level − 1) is written back clamped before it is returned, so a plain read
            // can change PlayerPrefs.
            int _i = PlayerPrefs.GetInt("Engine" + vehicle_selector.selected_vehicle.ToString(), 0);

            if(_i > game_data.level - 1)
            {
                PlayerPrefs.SetInt("Engine" + vehicle_selector.selected_vehicle.ToString(), game_data.level - 1);
            }

            return PlayerPrefs.GetInt("Engine" + vehicle_selector.selected_vehicle.ToString(), 0); 
        }
        set { PlayerPrefs.SetInt("Engine" + vehicle_selector.selected_vehicle.ToString(), value); }
    }

    /// <summary>
    /// Maxed once the level reaches game_data.level − 1; with game_data.level 10, step 9 is the
    /// last.
    /// </summary>
    bool is_engine_update_max{ get{ return current_engine_level >= game_data.level - 1; } }

    void set_engine_price()
    {
        if(! is_engine_update_max)
        {
            // Shows the price of the next step; a maxed track shows "Completed" instead.
            price_txt_1.text = helper.format_short_money(_item[0].price[current_engine_level]);
        }
        else
        {
            price_txt_1.text = "Completed";
        }
    }

    /// <summary>
    /// Same storage and clamp as the engine level, under the "Speed" key.
    /// </summary>
    int current_Speed_level
    {
        get {
            int _i = PlayerPrefs.GetInt("Speed" + vehicle_selector.selected_vehicle.ToString(), 0);

            if (_i > game_data.level - 1)
            {
                PlayerPrefs.SetInt("Speed" + vehicle_selector.selected_vehicle.ToString(), game_data.level - 1);
            }

            return PlayerPrefs.GetInt("Speed" + vehicle_selector.selected_vehicle.ToString(), 0); 
        }
        set { PlayerPrefs.SetInt("Speed" + vehicle_selector.selected_vehicle.ToString(), value); }
    }

    bool is_Speed_update_max { get { return current_Speed_level >= game_data.level - 1; } }

    void set_speed_price()
    {
        if (!is_Speed_update_max)
        {
            price_txt_2.text = helper.format_short_money(_item[1].price[current_Speed_level]);
        }
        else
        {
            price_txt_2.text = "Completed";
        }
    }

    /// <summary>
    /// Same storage and clamp as the engine level, under the "Suspension" key.
    /// </summary>
    int current_Suspension_level
    {
        get {
            int _i = PlayerPrefs.GetInt("Suspension" + vehicle_selector.selected_vehicle.ToString(), 0);

            if (_i > game_data.level - 1)
            {
                PlayerPrefs.SetInt("Suspension" + vehicle_selector.selected_vehicle.ToString(), game_data.level - 1);
            }

            return PlayerPrefs.GetInt("Suspension" + vehicle_selector.selected_vehicle.ToString(), 0); 
        }
        set { PlayerPrefs.SetInt("Suspension" + vehicle_selector.selected_vehicle.ToString(), value); }
    }

    bool is_Suspension_update_max {  get { return current_Suspension_level >= game_data.level - 1; } }

    void set_suspension_price()
    {
        if (!is_Suspension_update_max)
        {
            price_txt_3.text = helper.format_short_money(_item[2].price[current_Suspension_level]);
        }
        else
        {
            price_txt_3.text = "Completed";
        }
    }

    /// <summary>
    /// Same storage and clamp as the engine level, under the "Fuel" key.
    /// </summary>
    int current_Fuel_level
    {
        get {
            int _i = PlayerPrefs.GetInt("Fuel" + vehicle_selector.selected_vehicle.ToString(), 0);

            if (_i > game_data.level - 1)
            {
                PlayerPrefs.SetInt("Fuel" + vehicle_selector.selected_vehicle.ToString(), game_data.level - 1);
            }

            return PlayerPrefs.GetInt("Fuel" + vehicle_selector.selected_vehicle.ToString(), 0); 
        }
        set { PlayerPrefs.SetInt("Fuel" + vehicle_selector.selected_vehicle.ToString(), value); }
    }

    bool is_Fuel_update_max { get { return current_Fuel_level >= game_data.level - 1; } }

    void set_fuel_price()
    {
        if (! is_Fuel_update_max)
        {
            price_txt_4.text = helper.format_short_money(_item[3].price[current_Fuel_level]);
        }
        else
        {
            price_txt_4.text = "Completed";
        }
    }

    void set_effect_upgrade()
    {
        // Icons grow from 70% toward full size as a track fills, and the border starts rotating at
        // 60%.
        float font_percent = 0.7f;
        float percent_max = 0.6f;

        {
            // engine effect..
            float percent = (float)(current_engine_level + 1) / game_data.level;
            // With game_data.level 10 and level 4, percent is 0.5 and alpha 127.5 rounds to 128,
            // hex 80. That gives #FFFFFF80, a half-transparent white border, and an icon scale of
            // 0.7 + 0.3 × 0.5 = 0.85.
            float alpha = 255 * percent;

            _item[0]._border.color = helper.color_from_hex("#FFFFFF" + Mathf.RoundToInt(alpha).ToString("X"));
            // Border rotation switches on once the track is at least 60% complete.
            _item[0]._border.GetComponent<rotation>().enabled = percent >= percent_max;

            float percent_icon = font_percent + (1 - font_percent) * percent;

            _item[0].icon.transform.localScale = new Vector3(percent_icon, percent_icon, percent_icon);
        }

        {
            // speed effect..
            float percent = (float)(current_Speed_level + 1) / game_data.level;
            // Same mapping as the engine block, applied to the speed track.
            float alpha = 255 * percent;

            _item[1]._border.color = helper.color_from_hex("#FFFFFF" + Mathf.RoundToInt(alpha).ToString("X"));
            _item[1]._border.GetComponent<rotation>().enabled = percent >= percent_max;

            float percent_icon = font_percent + (1 - font_percent) * percent;

            _item[1].icon.transform.localScale = new Vector3(percent_icon, percent_icon, percent_icon);
        }

        {
            // suspension effect..
            float percent = (float)(current_Suspension_level + 1) / game_data.level;
            // Same mapping as the engine block, applied to the suspension track.
            float alpha = 255 * percent;

            _item[2]._border.color = helper.color_from_hex("#FFFFFF" + Mathf.RoundToInt(alpha).ToString("X"));
            _item[2]._border.GetComponent<rotation>().enabled = percent >= percent_max;

            float percent_icon = font_percent + (1 - font_percent) * percent;

            _item[2].icon.transform.localScale = new Vector3(percent_icon, percent_icon, percent_icon);
        }

        {
            // fuel effect..
            float percent = (float)(current_Fuel_level + 1) / game_data.level;
            // Same mapping as the engine block, applied to the fuel track.
            float alpha = 255 * percent;

            _item[3]._border.color = helper.color_from_hex("#FFFFFF" + Mathf.RoundToInt(alpha).ToString("X"));
            _item[3]._border.GetComponent<rotation>().enabled = percent >= percent_max;

            float percent_icon = font_percent + (1 - font_percent) * percent;

            _item[3].icon.transform.localScale = new Vector3(percent_icon, percent_icon, percent_icon);
        }
    }

    // pulbic function..
    public void choose_and_upgrade(int index)
    {
        // Selecting first makes Upgrade act on this index. The log records the index whether or
        // not the purchase went through.
        SetChooseItem(index);

        this.Upgrade();

        // analytic tracking..
        analytics_v3.log("garage", "upgrade", index.ToString());
    }

    // static props..
    public static bool is_available_for_upgrade
    {
        get
        {
            // selected_vehicle is saved because the loop below points it at each vehicle in turn.
            // Level keys and prices all read it, and it is restored before the getter returns.
            int curr = vehicle_selector.selected_vehicle;

            UpgradeCar upcar = HomeManager.Instance.upgradeCarPanel.GetComponent<UpgradeCar>();
            garage_selector_GUI.Item[] _item = HomeManager.Instance.vehiclePanel.GetComponent<garage_selector_GUI>()._item;

            bool res = false;
            for (int i = 0; i < _item.Length; i++)
            {
                vehicle_selector.selected_vehicle = i;
                _item[i].index_temp = i;

                // Locked vehicles are skipped. Any unlocked vehicle with an affordable, unfinished
                // track makes the result true.
                if (_item[i].is_lock == false)
                {
                    bool _res = upcar.is_upgrade_engine_available || upcar.is_upgrade_speed_available ||
                        upcar.is_upgrade_suspension_available || upcar.is_upgrade_fuel_available;

                    if (_res) res = true;
                }
            }

            vehicle_selector.selected_vehicle = curr;

            return res;
        }
    }

    // public functions..
    public bool is_upgrade_engine_available
    {
        get
        {
            // True only when the next step is affordable and the track is not already at its top
            // step.
            return is_enought_money_upgrade_engine && ! is_engine_update_max;
        }
    }

    public bool is_upgrade_speed_available
    {
        get
        {
            return is_enought_money_upgrade_speed && ! is_Speed_update_max;
        }
    }

    public bool is_upgrade_suspension_available
    {
        get
        {
            return is_enought_money_upgrade_suspension && ! is_Suspension_update_max;
        }
    }

    public bool is_upgrade_fuel_available
    {
        get
        {
            return is_enought_money_upgrade_fuel && ! is_Fuel_update_max;
        }
    }

    // check module..
    bool check_unbalance(int upgrade_check_level, List<int> list_upgrade_compare)
    {
        // Half of the top level, minus one; with game_data.level 10 that is 4. Returns true only
        // when the checked track has reached this mark while some compared track has not, for
        // example engine 5 against speed 3 and suspension 6.
        int level_unbalance = game_data.level / 2 - 1;

        if( upgrade_check_level < level_unbalance )
        {
            return false;
        }

        foreach(int a in list_upgrade_compare)
        {
            if(a < level_unbalance)
            {
                return true;
            }
        }

        return false;
    }

    // for indicator..
    public void update_UI()
    {
        // Badge priority runs engine, speed, suspension, fuel. Engine and speed give way to later
        // tracks when check_unbalance finds them ahead of the others, and fuel is never part of
        // that comparison.
        bool is_done = false;

        if(is_upgrade_engine_available)
        {
            int upgrade_check_level = current_engine_level;

            List<int> list_upgrade_compare_to = new List<int>();

            list_upgrade_compare_to.Add(current_Speed_level);
            list_upgrade_compare_to.Add(current_Suspension_level);

            // first, recheck for higher priority..
            if(check_unbalance(upgrade_check_level, list_upgrade_compare_to) == false)
            {
                // Only one upgrade button carries a badge at a time.
                setup_badge_sign(upgrade_btn[0], true);

                clear_all_button_badge_except(upgrade_btn[0]);

                is_done = true;
            }
        }

        if(! is_done && is_upgrade_speed_available)
        {
            int upgrade_check_level = current_Speed_level;

            List<int> list_upgrade_compare_to = new List<int>();

            list_upgrade_compare_to.Add(current_engine_level);
            list_upgrade_compare_to.Add(current_Suspension_level);

            // first, recheck for higher priority..
            if (! check_unbalance(upgrade_check_level, list_upgrade_compare_to))
            {
                setup_badge_sign(upgrade_btn[1], true);

                clear_all_button_badge_except(upgrade_btn[1]);

                is_done = true;
            }
        }

        if(! is_done)
        {
            if(is_upgrade_suspension_available)
            {
                setup_badge_sign(upgrade_btn[2], true);

                clear_all_button_badge_except(upgrade_btn[2]);
            }
            else if (is_upgrade_fuel_available)
            {
                setup_badge_sign(upgrade_btn[3], true);

                clear_all_button_badge_except(upgrade_btn[3]);
            }
            else
            {
                // Nothing is affordable, so every badge is removed.
                clear_all_button_badge_except();
            }
        }

        // force refresh for indicator..
        badge_sign_manager.refresh_sign(badge_sign.TYPE.ALL);
    }

    /// <summary>
    /// When status is true and no badge exists yet, adds a badge_sign of type GARAGE_UPGRADE, so
    /// repeated calls do not stack badges. When status is false, removes an existing badge.
    /// </summary>
    void setup_badge_sign(GameObject upgrade_btn, bool status)
    {
        if(status)
        {
            if (upgrade_btn.GetComponent<badge_sign>() == null)
            {
                badge_sign bs = upgrade_btn.AddComponent<badge_sign>();

                bs.type = badge_sign.TYPE.GARAGE_UPGRADE;
            }
        }
        else
        {// cancel, remove..
            if (upgrade_btn.GetComponent<badge_sign>() != null)
            {
                Destroy(upgrade_btn.GetComponent<badge_sign>());
            }
        }
    }

    /// <summary>
    /// With no argument, every button loses its badge, since Equals against the null default never
    /// matches a button.
    /// </summary>
    void clear_all_button_badge_except(GameObject work_btn = null)
    {
        foreach(GameObject u in upgrade_btn)
        {
            if(! u.Equals(work_btn))
            {
                setup_badge_sign(u, false);
            }
        }
    }
}
