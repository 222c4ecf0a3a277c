using System;
using UnityEngine;

namespace DigitalRubyShared
{
    /// <summary>
    /// Joystick start mode. This only affects the Joystick gesture when you use the MustStartInside style.
    /// </summary>
    public enum JoystickStartMode
    {
        /// <summary>
        /// Joystick must start inside the circle area.
        /// If any other gesture touch (except another joystick touch) is inside the circle, the joystick will fail and will never use the touch,
        /// even if it moves inside the circle area later.
        /// </summary>
        MustStartInside,

        MoveToPanStart,

        /// <summary>
        /// Joystick can start outside or inside.
        /// If inside, joystick will use it if no other gestures intersect - Processes gestures in order and first in the list will recognize.
        /// If outside, joystick will use it only when it moves inside.
        /// </summary>
        PanInsideOrPanMovesInside
    }

    /// <summary>
    /// Which items to process for the DPad gesture
    /// </summary>
    [Flags]
    public enum FingersDPadItem
    {
        /// <summary>
        /// None
        /// </summary>
        None = 0,

        /// <summary>
        /// Up arrow
        /// </summary>
        Up = 1,

        /// <summary>
        /// Right arrow
        /// </summary>
        Right = 2,

        /// <summary>
        /// Down arrow
        /// </summary>
        Down = 4,

        /// <summary>
        /// Left arrow
        /// </summary>
        Left = 8,

        /// <summary>
        /// Center item
        /// </summary>
        Center = 16
    }
}
