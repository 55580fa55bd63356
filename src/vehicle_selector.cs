/*
 * Keeps the chosen vehicle index in PlayerPrefs under SelectedCar; it is 0 until one is saved.
 */
using UnityEngine;
using UnityEngine.UI;

public class vehicle_selector : MonoBehaviour {
    public Button unlock_btn;

    public static int selected_vehicle {
        get { return PlayerPrefs.GetInt("SelectedCar", 0); }
        set { PlayerPrefs.SetInt("SelectedCar", value); }
    }
}
