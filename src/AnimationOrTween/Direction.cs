using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// Tween's animation direction -- forward (1), reverse (-1) or toggle (0).
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// Each value is the sign of the playback step, so it can act as a multiplier.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
}
