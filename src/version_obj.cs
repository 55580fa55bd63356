using UnityEngine;
using UnityEngine.UI;

public class version_obj : MonoBehaviour {


	// Use this for initialization
	void Start () {

		// Set once in Start, so later changes to the ad counter do not show here.
		GetComponent<Text>().text = Application.version + " (" + game_controller.count_interstitial + ")";
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
