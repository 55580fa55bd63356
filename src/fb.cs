/*
 * Opens a Facebook page, PAGE_ID appended to the site address, through Application.OpenURL.
 */
using UnityEngine;

public class fb : MonoBehaviour {
    const string PAGE_ID = "000000000000000";

    public void OpenFacebookPage() {
        Application.OpenURL("https://www.facebook.com/" + PAGE_ID);
    }
}
