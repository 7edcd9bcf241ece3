/// <summary>
/// The "rate the game" window shown after a won round.
/// </summary>
public class FcWindowVote : FcWindowBase
{
}
