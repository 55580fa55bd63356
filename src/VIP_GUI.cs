/*
 * Shows the VIP subscription popup with the daily gift multipliers from VIP_controller and the
 * localized monthly price, and starts the VIP purchase through IAP_v1 when the buy button is
 * tapped. load clones the popup prefab under share_GUI's transform, records the gift flag, then
 * calls init and show; Start calls init again once the popup is live.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class vip_GUI : popup_core 
{
	public Button buy_btn;
	public Text daily_gift_soft_txt;
	public Text daily_gift_hard_txt;
	public Text price_txt;

	public static vip_GUI Instance {get; private set;}
	void Awake () 
	{
		Instance = this;
	}

	void Start () {
		init();
	}

	void init()
	{
		daily_gift_soft_txt.text = string.Format("DAILY GIFT X{0}", VIP_controller.DAILY_BONUS_SOFT_GAIN_PERCENT); 

		daily_gift_hard_txt.text = string.Format("DAILY GIFT X{0}", VIP_controller.DAILY_BONUS_HARD_GAIN_PERCENT); 

		price_txt.text = money_controller.product_5_usd_vip.localizedPriceString + "/month";

		// Clearing first stops the second init call from adding a second listener, so one tap
		// makes one purchase request.
		buy_btn.onClick.RemoveAllListeners();
		buy_btn.onClick.AddListener(() => { 
			IAP_v1.Instance.BuyProductID(money_controller.product_5_usd_vip); 
			analytics_v3.log("VIP","buy_btn",string.Empty);
		});
	}

	static UnityAction acc;
	public static void load(bool is_open_from_gift = false)
	{
		// Kept in a static field, so it stays set until the next load call overwrites it.
		VIP_controller.is_open_from_gift = is_open_from_gift;
		GameObject obj = resources_controller_v1.load_prefab_CLONE("popup/vip_GUI", share_GUI.Instance.transform, false);
		vip_GUI com = obj.GetComponent<vip_GUI>();
		com.init();
		com.show(true);
	}

	// Update is called once per frame
	void Update () 
	{
	
	}


	public void privacy_policy() 
	{
		Application.OpenURL("http://203.0.113.10/app/privacy.html");
	}

	public void tearms_of_service()
	{
		Application.OpenURL("http://203.0.113.10/app/Term.html");
	}
}
