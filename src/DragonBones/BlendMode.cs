using UnityEngine;

namespace DragonBones
{
    /// <summary>
    /// - The blend mode.
    /// </summary>
    public enum BlendMode
    {
        /// <summary>
        /// - Normal blend mode.
        /// </summary>
        Normal = 0,
        /// <summary>
        /// - Additive blend mode.
        /// </summary>
        Add = 1,
        /// <summary>
        /// - The alpha blend mode.
        /// </summary>
        Alpha = 2,
        /// <summary>
        /// - Darken blend mode.
        /// </summary>
        Darken = 3,
        /// <summary>
        /// - Difference blend mode.
        /// </summary>
        Difference = 4,
        /// <summary>
        /// - Wipe off the blend mode.
        /// </summary>
        Erase = 5,
        /// <summary>
        /// - Hard light blend mode.
        /// </summary>
        HardLight = 6,
        /// <summary>
        /// - Negative blend mode.
        /// </summary>
        Invert = 7,
        /// <summary>
        /// - Layer blend mode.
        /// </summary>
        Layer = 8,
        /// <summary>
        /// - Lighter the blend mode.
        /// </summary>
        Lighten = 9,
        /// <summary>
        /// - Multiply blend mode.
        /// </summary>
        Multiply = 10,
        /// <summary>
        /// - Overlay blend mode.
        /// </summary>
        Overlay = 11,
        /// <summary>
        /// - Screen the blend mode.
        /// </summary>
        Screen = 12,
        /// <summary>
        /// - Subtract blend mode.
        /// </summary>
        Subtract = 13
    }
}
