/*
 * Shop subcategory codes: NONE is 0 and PLAYER is 1.
 */
namespace MaGuClientEnums
{
    public enum eShopSubCategory
    {
        NONE = 0,
        PLAYER = 1
    }
}
