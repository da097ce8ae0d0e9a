using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// Animation direction: forward, reverse, or toggle.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// Values are signs: -1 is reverse, 1 is forward, and 0 toggles between them.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
}
