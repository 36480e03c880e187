using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// Action to take when enabling objects.
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// DoNothing is zero, so it is also this enum's default value.
		/// </summary>
		DoNothing = 0,
		EnableThenPlay = 1,
	}
}
