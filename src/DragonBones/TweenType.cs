/*
 * Declares the internal TweenState and the public TweenType, which picks how a keyframe moves to
 * the next one: no tween, linear, curve, or one of three quadratic eases.
 */
using UnityEngine;

namespace DragonBones
{
    /// <summary>
    /// - The tween state.
    /// </summary>
    internal enum TweenState
    {
        /// <summary>
        /// Numbered None, Once and Always from zero; being internal, TweenState cannot be used
        /// outside its own assembly.
        /// </summary>
        None = 0,
        Once = 1,
        Always = 2
    }

    /// <summary>
    /// - The available tween type in a key frame to the next key frame.
    /// </summary>
    public enum TweenType
    {
        /// <summary>
        /// - The frame do not tween.
        /// </summary>
        None = 0,
        /// <summary>
        /// - tween to the next frame.
        /// </summary>
        Line = 1,
        /// <summary>
        /// - tween and curve to the next frame.
        /// </summary>
        Curve = 2,
        /// <summary>
        /// - tween and ease in to the next frame.
        /// </summary>
        QuadIn = 3,
        /// <summary>
        /// - Tween and ease out the next frame.
        /// </summary>
        QuadOut = 4,
        /// <summary>
        /// - Tween and ease in out to the next frame.
        /// </summary>
        QuadInOut = 5
    }
}
