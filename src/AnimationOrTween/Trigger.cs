using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// When to play the animation.
	/// </summary>

	public enum Trigger
	{
		/// <summary>
		/// No values are given explicitly, so OnClick is 0 and each later trigger is one higher.
		/// </summary>
		OnClick,
		OnHover,
		OnPress,
		OnHoverTrue,
		OnHoverFalse,
		OnPressTrue,
		OnPressFalse,
		OnActivate,
		OnActivateTrue,
		OnActivateFalse,
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse,
	}
}
