#region Header
/**
 * Condition.cs
 * Simple enum defining conditions for several parts of the importing
 * process.
 **/
#endregion

namespace LitJson
{
    /// <summary>
    /// Declared without a modifier, so it is internal to the assembly.
    /// </summary>
    enum Condition
    {
        InArray,
        InObject,
        NotAProperty,
        Property,
        Value
    }
}
