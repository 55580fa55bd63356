/*
 * Holds the home screen's panels and makes the last awakened instance reachable statically;
 * OpenIAP shows the purchase panel and logs where it was opened from.
 */
using UnityEngine;

public class HomeManager : MonoBehaviour {
    public GameObject mapPanel, vehiclePanel, upgradeCarPanel, rank_panel, IAPPanel;

    public static HomeManager Instance { get; private set; }
    public static HomeManager _homeManager { get { return Instance; } }

    private void Awake() {
        Instance = this;
    }

    public void OpenIAP(string refer, ui_helper.PLACE place) {
        IAPPanel.SetActive(true);
        analytics_v3.log("IAP", refer, place.ToString());
    }
}
