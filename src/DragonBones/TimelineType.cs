using UnityEngine;

namespace DragonBones
{
    /// <summary>
    /// - The available Timeline type.
    /// </summary>
    public enum TimelineType
    {
        /// <summary>
        /// - Action timeline.
        /// </summary>
        Action = 0,
        /// <summary>
        /// - ZOrder timeline.
        /// </summary>
        ZOrder = 1,
        /// <summary>
        /// - Bone all timeline.
        /// </summary>
        BoneAll = 10,
        /// <summary>
        /// - Bone translate timeline.
        /// </summary>
        BoneTranslate = 11,
        /// <summary>
        /// - Bone rotate timeline.
        /// </summary>
        BoneRotate = 12,
        /// <summary>
        /// - Bone scale timeline.
        /// </summary>
        BoneScale = 13,
        /// <summary>
        /// - Slot display timeline.
        /// </summary>
        SlotDisplay = 20,
        /// <summary>
        /// - Slot color timeline.
        /// </summary>
        SlotColor = 21,
        /// <summary>
        /// - Slot deform timeline.
        /// </summary>
        SlotDeform = 22,
        /// <summary>
        /// - IKConstraint timeline.
        /// </summary>
        IKConstraint = 30,
/// <summary>
/// - Animation fade time timeline.
/// </summary>
        AnimationTime = 40,
        /// <summary>
        /// - Animation fade weight timeline.
        /// </summary>
        AnimationWeight = 41
    }
}
