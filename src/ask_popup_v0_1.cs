using UnityEngine.UI;

public class ask_popup_v0_1 : popup_core {
    public Text message_txt, price_txt;
    public Button yes_btn, no_btn;

    /// <summary>
    /// Shows the popup with message and price; yes calls ae and closes, no only closes.
    /// </summary>
    public void show_message(string message, int price, cong_event ae) {
        message_txt.text = message;
        price_txt.text = helper.format_short_money(price);
        yes_btn.onClick.RemoveAllListeners();
        yes_btn.onClick.AddListener(() => { ae(); close(); });
        no_btn.onClick.RemoveAllListeners();
        no_btn.onClick.AddListener(close);
        show(true);
    }
}
