/*
 * Keeps VIP state in static members: the gift multipliers, and the bought and first-view flags
 * stored in PlayerPrefs as 1 or 0. purchase_success sets the bought flag, notifies the home screen
 * if one exists, and turns on ad removal.
 */
using UnityEngine;

public class VIP_controller : MonoBehaviour {

	public static float DAILY_BONUS_SOFT_GAIN_PERCENT = 5f;
	public static float DAILY_BONUS_HARD_GAIN_PERCENT = 2f;

	public static bool is_bought
	{
		get
		{
			// A missing key reads as 0, so this is false until a purchase is saved.
			return PlayerPrefs.GetInt("vip_bought", 0) == 1;
		}
		set
		{
			PlayerPrefs.SetInt("vip_bought", (value)? 1 : 0 );
		}
	}

	public static bool is_fist_time_view
	{
		get
		{
			return PlayerPrefs.GetInt("is_fist_time_view VIP", 0) == 1;
		}
		set
		{
			PlayerPrefs.SetInt("is_fist_time_view VIP", (value) ? 1 : 0);
		}
	}


	public static bool is_open_from_gift = false;


	public static void purchase_success()
	{
		is_bought = true;
		if(home_GUI.Instance != null)
			home_GUI.Instance.VIP_GUI_purchase_success();

		// Runs only if ads were still on, so the removed-ads popup and analytics event are skipped
		// otherwise.
		if(money_controller.is_remove_ads == false)
		{
			money_controller.is_remove_ads = true;
			analytics_v3.log("remove_ads_by_VIP",string.Empty,string.Empty);
			game_controller.Instance.show_removed_ads_popup();
			game_controller.Instance.hide_ads_banner();
		}
	}

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}


}
