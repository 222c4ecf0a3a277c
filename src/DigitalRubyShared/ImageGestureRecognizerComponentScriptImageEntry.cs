using System;
using UnityEngine;

namespace DigitalRubyShared
{
    /// <summary>
    /// Entry to store in image gesture recognizer component
    /// </summary>
    [Serializable]
    public struct ImageGestureRecognizerComponentScriptImageEntry
    {
        /// <summary>
        /// Key, should be unique
        /// </summary>
        [Tooltip("Key, should be unique")]
        public string Key;

        /// <summary>
        /// Score padding, makes it easier to match
        /// </summary>
        [Tooltip("Score padding, makes it easier to match")]
        [Range(0.0f, 0.5f)]
        public float ScorePadding;

        /// <summary>
        /// Comma separated list of hex format ulong for each row, separated by newlines. Can also be a file name.
        /// </summary>
        [Tooltip("Comma separated list of hex format ulong for each row, separated by newlines. Can also be a file name.")]
        [TextArea(1, 8)]
        public string Images;

        /// <summary>
        /// Custom description or can be used to store extended information like comma separated numbers, etc.
        /// </summary>
        [Tooltip("Custom description or can be used to store extended information like comma separated numbers, etc.")]
        public string Description;
    }
}
