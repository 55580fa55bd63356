/*
 * Shows or hides a popup's rewarded-video button from game_controller's readiness check, and on
 * tap asks game_controller to play a video with the reward type and analytics tag. init attaches
 * this component to a parent object and fills its fields from code.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class video_btn_popup_obj : MonoBehaviour {
	public string notes;
	public GameObject video_btn;

	game_controller gc;
	bool is_init_event_video_btn;

	public bool is_HARD_reward;

	public string	analytics_refer;

	// Use this for initialization
	void Start () {
		gc = game_controller.instance();
	}

	// Update is called once per frame
	void Update () {
		video_ads_beat();
	}


	void show_video()
	{
		game_controller gc = game_controller.instance();
		gc.show_video_ads(is_HARD_reward, analytics_refer);
		print ("show video from popup");
	}

	void video_ads_beat()
	{
		if(video_btn == null) return;
		// Polled every frame, so the button appears as soon as a video becomes ready.
		video_btn.SetActive(gc.is_video_ready_for_popup());
		// The flag keeps this per-frame path from adding the click listener more than once.
		if(is_init_event_video_btn == false)
		{
			is_init_event_video_btn = true;
			video_btn.GetComponent<Button>().onClick.AddListener(show_video);
		}
	}

	public static void init(GameObject parent, GameObject video_btn_data, bool is_HARD_reward_data = false, string analytics_refer = "")
	{
		parent.AddComponent<video_btn_popup_obj>();
		// These fields are set before Start and the first Update run, so the first check already
		// sees them.
		parent.GetComponent<video_btn_popup_obj>().video_btn = video_btn_data;
		parent.GetComponent<video_btn_popup_obj>().is_HARD_reward = is_HARD_reward_data;
		parent.GetComponent<video_btn_popup_obj>().analytics_refer = analytics_refer;
	}

}
