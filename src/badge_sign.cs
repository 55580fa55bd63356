/*
 * Each sign joins badge_sign_manager's list in Awake and leaves it on destroy. On Start, and on
 * each refresh, it creates its child image once, then shows it while is_show holds. GARAGE_UPGRADE
 * follows UpgradeCar.is_available_for_upgrade, and ALL always shows.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a marker ("badge_sign_img") on its object while its type's rule holds.
/// </summary>
public class badge_sign : MonoBehaviour {
    public enum TYPE { ALL, GARAGE_UPGRADE }
    public TYPE type;

    GameObject sign_img;

    private void Awake() {
        badge_sign_manager.list_sign.Add(this);
    }

    void Start() {
        refresh();
    }

    private void OnDestroy() {
        badge_sign_manager.list_sign.Remove(this);
        if (sign_img != null) Destroy(sign_img);
    }

    public bool is_show {
        get { return type == TYPE.GARAGE_UPGRADE ? UpgradeCar.is_available_for_upgrade : true; }
    }

    public void refresh() {
        // The image is created lazily, so refresh works even when the manager calls it before
        // Start.
        if (sign_img == null) {
            sign_img = new GameObject("badge_sign_img");
            sign_img.AddComponent<Image>();
            sign_img.transform.SetParent(transform);
        }
        sign_img.SetActive(is_show);
    }
}
