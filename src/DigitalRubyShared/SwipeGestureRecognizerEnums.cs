using UnityEngine;

namespace DigitalRubyShared
{
    #region Internal types

    /// <summary>
    /// Available directions for SwipeGesture
    /// </summary>
    public enum SwipeGestureRecognizerDirection
    {
        Left,
        Right,
        Down,
        Up,
        Any
    }

    /// <summary>
    /// End mode for continuous swipe gesture
    /// </summary>
    public enum SwipeGestureRecognizerEndMode
    {
        /// <summary>
        /// End of the gesture is determined by when the touch location leaves the direction threshold
        /// </summary>
        EndImmediately,

        /// <summary>
        /// Do not end until all touches are up - this will be delayed by PassThrough.Threshold
        /// </summary>
        EndContinusously,

        /// <summary>
        /// End of the gesture is determine by when the touch ends. This is useful if you want to keep getting updates after the swipe gesture ends.
        /// </summary>
        EndWhenTouchEnds
    }

    #endregion Internal types
}
