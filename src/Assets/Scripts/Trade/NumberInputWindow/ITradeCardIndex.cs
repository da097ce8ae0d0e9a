/*
 * Contract to store and read a single uint card index.
 */
namespace Trade 
{
	public interface ITradeCardIndex {
		void SetCardIndex( uint cardIndex );
		uint GetCardIndex();
	}
}
