using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// Direction in which to play an animation or tween.
	/// </summary>
	public enum Direction
	{
		/// <summary>
		/// The sign gives the direction, with 0 meaning toggle.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	/// <summary>
	/// When to disable the object once the tween has finished.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Never disable the tween.
		/// </summary>

		DoNotDisable = 0,

		/// <summary>
		/// Disable the game object if the tween finished playing in reverse.
		/// </summary>

		DisableAfterReverse = -1,

		/// <summary>
		/// Disable the game object if the tween finished playing forward.
		/// </summary>

		DisableAfterForward = 1,
	}

	/// <summary>
	/// When to enable the object when the tween is played.
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// Do nothing, the game object's current active state will be used.
		/// </summary>

		DoNothing = 0,

		/// <summary>
		/// Enable the game object, which will the start playing the tween.
		/// </summary>

		EnableThenPlay = 1,

		/// <summary>
		/// Ignore the enabled state and start playing the tween no matter what.
		/// </summary>

		IgnoreDisabledState = 2,
	}
}
