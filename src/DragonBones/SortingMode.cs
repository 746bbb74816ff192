using UnityEngine;

namespace DragonBones
{
    /// <summary>
    /// - The sorting mode of the slot.
    /// <para>Specifies how the slots is sorted.</para>
    /// </summary>
    public enum SortingMode
    {
        /// <summary>
        /// - Sorts the slot by the z value of the world space.
        /// </summary>
        SortByZ = 0,
        /// <summary>
        /// - Sorts the slot by the draw order of the armature.
        /// </summary>
        SortByOrder = 1
    }
}
