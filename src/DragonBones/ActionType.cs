using UnityEngine;

namespace DragonBones
{
/// <summary>
/// - The available action type.
/// </summary>
    public enum ActionType
    {
        /// <summary>
        /// - Make armature play animations. 
        /// </summary>
        Play = 0,
/// <summary>
/// - Dispatch a frame event. 
/// </summary>
        Frame = 10,
/// <summary>
/// - Play sound. 
/// </summary>
        Sound = 11
    }
}
