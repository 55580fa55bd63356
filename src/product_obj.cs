/// <summary>
/// A store product: its store id and its price as the store shows it.
/// </summary>
public class product_obj {
    public string id;
    public string localizedPriceString;

    public product_obj(string id, string localizedPriceString) {
        this.id = id;
        this.localizedPriceString = localizedPriceString;
    }
}
