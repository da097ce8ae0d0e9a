using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// Behavior of objects on disable.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// These use the same signs as Direction: -1 after reverse, 1 after forward.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
