public class game_data {
    // Upgrade steps of each slot; the price tables have ten steps.
    public const int level = 10;
}
