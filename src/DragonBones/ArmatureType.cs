/*
 * Marks how an armature node is used, with a no-type value below the zero-based kinds.
 */
using UnityEngine;

namespace DragonBones
{
/// <summary>
/// - The armature type.
/// </summary>
    public enum ArmatureType
    {
        /// <summary>
        /// At -1, None lies outside the 0 to 2 range of real types.
        /// </summary>
        None = -1,
/// <summary>
/// - The armature node is used to play armature animation. 
/// </summary>
        Armature = 0,
/// <summary>
/// - The armature node is used to play frame animation.
/// </summary>
        MovieClip = 1,
/// <summary>
/// - The armature node is used as a Stage instance.
/// </summary>
        Stage = 2
    }
}
