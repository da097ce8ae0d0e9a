/*
 * Payment kind: game money is 0 and cash is 1.
 */
namespace MaGuClientEnums
{
    public enum ePayType
    {
        GAME_MONEY = 0,
        CASH = 1
    }
}
