/*
 * Names the bounding box shapes, numbered 0 to 2, with a no-shape value below them.
 */
using UnityEngine;

namespace DragonBones
{
    /// <summary>
    /// - The bounding box type.
    /// </summary>
    public enum BoundingBoxType
    {
        /// <summary>
        /// None is -1, so a zero value already means Rectangle, not the absence of a box.
        /// </summary>
        None = -1,
        /// <summary>
        /// - The bounding box is a rectangle.
        /// </summary>
        Rectangle = 0,
        /// <summary>
		/// - The bounding box is a ellipse.
        /// </summary>
        Ellipse = 1,
        /// <summary>
		/// - The bounding box is a polygon.
        /// </summary>
        Polygon = 2
    }
}
