using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// What to do if the object is disabled.
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// DoNothing is 0, so it is the default for an unset field.
		/// </summary>
		DoNothing = 0,
		EnableThenPlay = 1,
		IgnoreDisabledState = 2,
	}
}
