/*
 * Shows the level popup. load clones it under the scene canvas, fills it through init_popup, shows
 * it and makes it the first sibling, so later siblings draw over it. When money_controller reports
 * the level-up as not yet viewed, it shows the level-up art, stores the new gain percent and fades
 * it in. A positive gem bonus can be collected once per opening.
 */
using UnityEngine;
using UnityEngine.UI;

public class level_GUI : popup_core
{
	public GameObject level_up_img, strike_img;
	//Properties
	public Text level_txt, percent_txt, percent_old_txt, next_percent_txt, need_txt;
	public Text amount_bonus_txt;
	public progress_bar exp_progress_bar;
	public GameObject collect_container;
	public Button collect_btn;

	/// <summary>
	/// Set in Awake by the latest instance. close_static relies on Unity's null check, which also
	/// treats a destroyed popup as null.
	/// </summary>
	public static level_GUI Instance { get; private set; }
	private void Awake()
	{
		Instance = this;
	}

	public static void close_static()
	{
		if (Instance != null)
		{
			Instance.close();
		}
	}

	// Start is called before the first frame update
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{

	}

	void init_popup()
	{
		//UI texts
		level_txt.text = "LEVEL " + money_controller.level_CURRENT.level;
		// Below 10000, format_short_money prints whole numbers, so a gain_percent of 0.125 shows
		// as "+12%", because Math.Round takes 12.5 to the even 12.
		percent_txt.text = "+" + helper.format_short_money(money_controller.level_CURRENT.gain_percent * 100, 1) + "%";
		percent_old_txt.text = "+" + helper.format_short_money(money_controller.last_view_gain_percent * 100, 1) + "%";
		next_percent_txt.text = "(NEXT: +" + helper.format_short_money(money_controller.level_next.gain_percent * 100, 1) + "%)";
		print(money_controller.current_level_remain_usd);
		need_txt.text = string.Format("NEED MORE {0}",helper.format_short_money(money_controller.current_level_remain_usd * 24000f));

		//XP progress bar
		exp_progress_bar.percent = money_controller.current_level_percent;

		//Animation
		var IS_VIEW_LEVEL_UP = money_controller.is_view_level_up;
		level_up_img.SetActive(!IS_VIEW_LEVEL_UP);
		strike_img.gameObject.SetActive(!IS_VIEW_LEVEL_UP);
		percent_old_txt.gameObject.SetActive(!IS_VIEW_LEVEL_UP);
		if (!IS_VIEW_LEVEL_UP)
		{
			money_controller.last_view_gain_percent = money_controller.level_CURRENT.gain_percent;
			var ef = effect_fade_v1.init(percent_txt.gameObject);
			ef.show_fade_in_from_new();
		}

		//Level up bonus
		collect_container.SetActive(false);
		int amount_bonus_gem = money_controller.amount_bonus_level_up;
		if(amount_bonus_gem > 0)
		{
			collect_container.SetActive(true);
			amount_bonus_txt.text = amount_bonus_gem.ToString();
			// Clears runtime listeners first so one click runs one handler. The handler hides the
			// container, which blocks a second collect.
			collect_btn.onClick.RemoveAllListeners();
			collect_btn.onClick.AddListener(() => {
				collect_container.SetActive(false);
				bonus_level_up();
				analytics_v3.log("level", "collect", string.Empty);
			});
		}
	}

	void bonus_level_up()
	{
		var amount_bonus_gem = money_controller.amount_bonus_level_up;
		money_controller.balance_HARD += amount_bonus_gem;
		money_controller.last_level_bonus = money_controller.level_CURRENT.level;
		// Sends the gems as gold with gold_index 0 and no coin, so the receive popup shows the
		// first gold image and plays the low gold sound.
		receive_GUI_popup.load("LEVEL UP BONUS", amount_bonus_gem, 0, 0, -1, 0, 0, null, false);
	}

	public static void load()
	{
		GameObject go = resources_controller_v1.load_prefab_CLONE("popup/level_popup", helper.GUI.transform, false);
		level_GUI script = go.GetComponent<level_GUI>();
		// init_popup runs once per opening, here; the first call marks the level-up as seen.
		script.init_popup();
		script.show(true);
		script.gameObject.transform.SetAsFirstSibling();
	}
}
