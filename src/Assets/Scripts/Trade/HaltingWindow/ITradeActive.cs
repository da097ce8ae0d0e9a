/*
 * Contract to switch an object on or off and query its state.
 */
namespace Trade 
{
	public interface ITradeActive {
		void	SetActive( bool isActive );
		bool	IsActive();
	}
}
