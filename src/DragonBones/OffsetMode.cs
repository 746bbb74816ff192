namespace DragonBones
{
    /// <summary>
    /// - Offset mode.
    /// </summary>
    public enum OffsetMode
    {
        /// <summary>
        /// - No offset.
        /// </summary>
        None = 0,
        /// <summary>
        /// - Additive blending.
        /// </summary>
        Additive = 1,
        /// <summary>
        /// - Override blending.
        /// </summary>
        Override = 2
    }
}
