using UnityEngine;

namespace AnimationOrTween
{
    public enum Direction
    {
        /// <summary>
        /// Values are signed so a direction can be used as a factor: -1 reverse, 0 toggle, 1
        /// forward.
        /// </summary>
        Reverse = -1,	// Movement from the activated state (#1) to the deactivated state (#0)
        Toggle = 0,		// Movement from one state to another
        Forward = 1,	// Movement from the deactivated state (#0) to the activated state (#1)
    }

    public enum EnableCondition
    {
        /// <summary>
        /// DoNothing is 0, so an unset condition leaves the object's active state untouched.
        /// </summary>
        DoNothing = 0,				// Do not touch this object
        EnableThenPlay = 1,			// Enable the game object if it was disabled, then start the animation
        IgnoreDisabledState = 2,	// Play the animation whether the game object was disabled or not
    }

    public enum DisableCondition
    {
        /// <summary>
        /// Signs match Direction: -1 disables after reverse play, 1 after forward play.
        /// </summary>
        DisableAfterReverse = -1,	// Disable after the animation finishes reverse playback
        DoNotDisable = 0,			// Animation will not affect the active state of the object
        DisableAfterForward = 1,	// Disable after the animation finishes forward playback
    }

    public enum Trigger
    {
        /// <summary>
        /// OnClick is 0 and is the default trigger; the "True" and "False" members play forward
        /// only, without reversing.
        /// </summary>
        OnClick,		/// News the click.
        OnHover,		/// When the cursor/touch hovers over the collider, play the tween forward. Hover off to play it in reverse.
        OnPress,		/// When the cursor/touch presses the collider, play the tween forward. Press off to play it in reverse.

        OnHoverTrue,	/// When the cursor/touch hovers over the collider, play the tween forward. Does not play in reverse.
        OnHoverFalse,	/// When the cursor/touch stops hovering, play the tween forward. Does not play in reverse.
        OnPressTrue,	/// When the cursor/touch presses the collider, play the tween forward. Does not play in reverse.
        OnPressFalse,	/// When the cursor/touch un-presses, play the tween forward. Does not play in reverse.

        OnActivate,	        /// News the activate.
        OnActivateTrue,   	/// News the activate true.
        OnActivateFalse,    /// News the activate false.

        /// <summary>
        /// Members carry implicit values, so new triggers belong at the end to keep stored values
        /// stable.
        /// </summary>
        OnDoubleClick,
        OnSelect,
        OnSelectTrue,
        OnSelectFalse,
    }
}
