using UnityEngine;

namespace AnimationOrTween
{
    /// <summary>
    /// Tween activation trigger.
    /// </summary>
    public enum Trigger
    {
        /// <summary>
        /// Hover, press, activate and select each have a plain trigger that plays the sequence and
        /// True/False variants for one state change.
        /// </summary>
        OnClick,                // Animation will play the sequence on click
        OnHover,                // Animation will play the sequence on hover
        OnPress,                // Animation will play the sequence on press
        OnHoverTrue,            // Animation will play the forward sequence when hovered over
        OnHoverFalse,           // Animation will play the reverse sequence when not hovered over
        OnPressTrue,            // Animation will play the forward sequence when pressed
        OnPressFalse,           // Animation will play the reverse sequence when not pressed
        OnActivate,             // Animation will play the sequence on click if the active Radio Button or Checkbox did change
        OnActivateTrue,         // Animation will play the sequence when toggled from false state to true
        OnActivateFalse,        // Animation will play the sequence when toggled from true state to false
        OnDoubleClick,          // Animation will be played after every double click
        OnSelect,               // Animation will be played when the game object is selected
        OnSelectTrue,           // Animation will be played when the game object is selected
        OnSelectFalse,          // Animation will be played when the game object is unselected
    }

    /// <summary>
    /// Direction that the Tween should take.
    /// </summary>
    public enum Direction
    {
        /// <summary>
        /// Values are signed: -1 backward, 1 forward, 0 toggles the current direction.
        /// </summary>
        Reverse = -1,   // Play the animation backwards
        Toggle = 0,     // Toggle the animation direction
        Forward = 1,    // Play the animation forward
    }

    /// <summary>
    /// Signs match Direction: -1 disables after playing backward, 1 after playing forward.
    /// </summary>
    public enum DisableCondition
    {
        DisableAfterReverse = -1,
        DoNotDisable = 0,
        DisableAfterForward = 1,
    }

    /// <summary>
    /// Controls what happens to a disabled object when its tween is triggered.
    /// </summary>
    public enum EnableCondition
    {
        DoNothing = 0,                  // Don't do anything
        EnableThenPlay = 1,             // Enable the game object before Tween animation is triggered
        IgnoreDisabledState = 2,        // Ignore the starting disabled state and animate like normal
    }
}
