#region Header
/**
 * PropertyMetadata.cs
 * Stores information about JSON serializable properties.
 **/
#endregion


using System;
using System.Reflection;


namespace LitJson
{
    /// <summary>
    /// This is a struct, so each copy holds its own Info, IsField and Type.
    /// </summary>
    internal struct PropertyMetadata
    {
        public MemberInfo Info;
        public bool       IsField;
        public Type       Type;
    }
}
