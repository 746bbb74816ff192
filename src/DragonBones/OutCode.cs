namespace DragonBones
{
    /// <summary>
    /// - Crop area.
    /// </summary>
    enum OutCode
    {
        /// <summary>
        /// - Inside the cropping area.
        /// </summary>
        InSide = 0,
        /// <summary>
        /// - To the left of the crop area.
        /// </summary>
        Left = 1,
        /// <summary>
        /// - To the right of the crop area.
        /// </summary>
        Right = 2,
        /// <summary>
        /// - Above the crop area.
        /// </summary>
        Top = 4,
        /// <summary>
        /// - Below the crop area.
        /// </summary>
        Bottom = 8
    }
}
