/// <summary>
/// The purchases the game knows: only removing ads.
/// </summary>
public enum BuysEnum
{
	buy_no_ads,
}
