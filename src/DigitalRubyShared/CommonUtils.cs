using System.Collections.Generic;
using System;

namespace DigitalRubyShared
{
    /// <summary>
    /// Delegate to update a user defined state for each gesture
    /// </summary>
    /// <param name="gesture">Gesture to update state on</param>
    public delegate void GestureRecognizerStateUpdatedDelegate(GestureRecognizer gesture);

    #region Common classes and structures

    /// <summary>
    /// Represents the phase a touch is in
    /// </summary>
    public enum TouchPhase
    {
        /// <summary>
        /// Could not determine phase
        /// </summary>
        Unknown,

        /// <summary>
        /// Touch has began
        /// </summary>
        Began,

        /// <summary>
        /// Touch is stationary
        /// </summary>
        Stationary,

        /// <summary>
        /// Touch has moved
        /// </summary>
        Moved,

        /// <summary>
        /// Touch has ended
        /// </summary>
        Ended,

        /// <summary>
        /// Touch was cancelled by system
        /// </summary>
        Cancelled
    }

    /// <summary>
    /// States that a gesture can be in. WARNING: A non-continuous gesture can never reach state Executing, only Ended or Failed.
    /// </summary>
    public enum GestureRecognizerState
    {
        /// <summary>
        /// Gesture is waiting to recognize input. All gestures start out in this state.
        /// </summary>
        Possible = 0x01,

        /// <summary>
        /// Gesture has started. Continuous gestures will next go to the executing state when changes happen. Another way to think about the Began state is
        /// the gesture has been recognized.
        /// </summary>
        Began = 0x02,

        /// <summary>
        /// Gesture is executing (i.e. recognized). This only applies the continuous gestures that have recognized and are continuing to recognize gestures.
        /// </summary>
        Executing = 0x04,

        /// <summary>
        /// Gesture has ended. Continuous gestures that are recognizing will now see their getureRecognized methods called with TapGestureRecognizerState.Ended.
        /// </summary>
        Ended = 0x08,

        /// <summary>
        /// Gesture has ended, but won't transition to Ended state until after a certain delay set from PassThroughThresholdSeconds or ResetThresholdSeconds.
        /// After transitioning to Ended state, the gesture will go back to Possible state.
        /// </summary>
        EndPending = 0x10,

        /// <summary>
        /// Gesture failed to recognize. After transitioning to Failed state, the gesture will go back to Possible state.
        /// </summary>
        Failed = 0x20,
    }

    /// <summary>
    /// Delegate for when gesture recognizer state updated. State updated happens before the callback method.
    /// Here for easy of use, do not do anything in the delegate that would ruin the state for the gesture.
    /// </summary>
    /// <param name="gesture">Gesture to update, typically you cast this to the correct gesture delegate type</param>
    public delegate void GestureRecognizerUpdated(GestureRecognizer gesture, System.Collections.Generic.ICollection<GestureTouch> touches);
    #endregion Common classes and structures
}
