/// <summary>
/// Four independent settable flags: IsByCash, IsOwned, IsExpired, IsDefault.
/// </summary>
public class CardState
{
	public bool IsByCash { get; set; }
	public bool IsOwned { get; set; }
	public bool IsExpired { get; set; }
	public bool IsDefault { get; set; }

	public CardState()
	{
		
	}
}
