/*
 * Names what a slot display can be, from a plain texture to a path, numbered 0 to 4 with a
 * no-display value below them.
 */
using UnityEngine;

namespace DragonBones
{
    /// <summary>
    /// - The available display type.
    /// </summary>
    public enum DisplayType
    {
        /// <summary>
        /// None is -1, so zero means Image, and values 0 to 4 map to real kinds in declaration
        /// order.
        /// </summary>
        None = -1,
        /// <summary>
        /// - The display object is a normal texture.
        /// </summary>
        Image = 0,
        /// <summary>
        /// - The display object is a armature.
        /// </summary>
        Armature = 1,
        /// <summary>
        /// - The display object is a mesh.
        /// </summary>
        Mesh = 2,
        /// <summary>
        /// - The display object is a bounding box.
        /// </summary>
        BoundingBox = 3,
        /// <summary>
        /// - The display object is a path.
        /// </summary>
        Path = 4
    }
}
