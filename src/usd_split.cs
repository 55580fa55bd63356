/// <summary>
/// An amount of USD split between gems (hard) and coins (soft), see money_controller.split_hard_soft.
/// </summary>
public class usd_split {
    public float usd_for_hard;
    public float usd_for_soft;
    public float hard;
    public double soft;
}
