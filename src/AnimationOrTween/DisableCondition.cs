using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// Condition for disabling the game object on tween completion.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// The nonzero values line up with Direction's Reverse and Forward for direct comparison.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
