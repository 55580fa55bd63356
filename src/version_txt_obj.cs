using UnityEngine;
using UnityEngine.UI;

public class version_txt_obj : MonoBehaviour {

	// Use this for initialization
	void Start () {
		set_version();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void set_version()
	{
		string is_remove_ads_string = (money_controller.is_remove_ads) ? "(99)" : "(" + game_controller.count_interstitial + ")";
		GetComponent<Text>().text = Application.version + is_remove_ads_string;
	}

	/// <summary>
	/// Refreshes the label each time the object is enabled again, not only on its first Start.
	/// </summary>
	private void OnEnable() {
		set_version();
	}
}
