/*
 * Delegate type with no parameters and no return value, for change notifications.
 */
namespace HTTP
{
    public delegate void ContentsChangedDelegate();
}
