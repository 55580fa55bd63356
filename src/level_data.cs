/// <summary>
/// One row of money_controller.list_levels_data: the level, its gain (multiplies prices and coin
/// gain) and the exp, in USD, that reaches it.
/// </summary>
public class level_data {
    public int level;
    public float gain_percent;
    public float usd;
}
