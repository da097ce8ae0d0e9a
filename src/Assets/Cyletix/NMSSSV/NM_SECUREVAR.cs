using UnityEngine;
 

namespace NMSSSV
{ 
	/// <summary>
	/// NM secure variable type
	/// </summary>
	public enum NM_SECUREVAR_TYPE
	{
		/// <summary>
		/// Values start at 1, so a zeroed field matches no member.
		/// </summary>
		S_BYTE   = 1,
		S_SHORT  = 2,
		S_INT    = 3,
		S_LONG   = 4,
		S_INT64  = 5,
		S_FLOAT  = 6,
		S_DOUBLE = 7,
		S_USHORT = 8, 
		S_UINT   = 9,
		S_ULONG  = 10,
		S_UINT64 = 11
	}
} // namespace NMSSSV
