/*
 * Shop category codes; only PLAYER_STAFF, with value 1, is defined.
 */
namespace MaGuClientEnums
{
    public enum eShopCategory
    {
        PLAYER_STAFF = 1
    }
}
