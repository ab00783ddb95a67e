namespace NordaDor
{
    /// <summary>
    /// Represents the type of activity that must be performed
    /// </summary>
    public enum ActivityType
    {
        /// <summary>
        /// Indicates the adding of an action
        /// </summary>
        AddStoryAction,
        /// <summary>
        /// indicates the removing of an action
        /// </summary>
        RemoveStoryAction,
        /// <summary>
        /// indicates the updating of an action
        /// </summary>
        UpdateStoryAction,
        /// <summary>
        /// Indicates the Adding of an asset
        /// </summary>
        AddStoryAsset,
        /// <summary>
        /// indicates the removing of an asset
        /// </summary>
        RemoveStoryAsset,
        /// <summary>
        /// indicates the updating of an asset
        /// </summary>
        UpdateStoryAsset,
    }
}
