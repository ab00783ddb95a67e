using NordaDor.DTOs;
using NordaDor.Models.DTO;

namespace NordaDor
{
    /// <summary>
    /// Callbacks sent to clients of a project when another user changes its assets.
    /// </summary>
    public interface ISignalIRStoryAssetClient
    {
        /// <summary>
        /// Called when an asset has been added to the project file
        /// </summary>
        /// <param name="user">User who added the asset</param>
        /// <param name="projectID">project associated with it</param>
        /// <param name="asset">Asset information</param>
        /// <returns></returns>
        Task StoryAssetAdded(ProjectUserDto user,int projectID, AssetInformationDto asset);

        /// <summary>
        /// Called when an asset has been deleted from the project file
        /// </summary>
        /// <param name="user">User who deleted the asset</param>
        /// <param name="projectID">Project associated with it</param>
        /// <param name="asset">Asset information</param>
        /// <returns></returns>
        Task StoryAssetDeleted(ProjectUserDto user, int projectID, AssetInformationDto asset);
        /// <summary>
        /// Called when an asset has been updated from the project file
        /// </summary>
        /// <param name="user">User who updated the asset</param>
        /// <param name="projectID">Project associated with it</param>
        /// <param name="asset">Asset information</param>
        /// <returns></returns>
        Task StoryAssetUpdated(ProjectUserDto user, int projectID, AssetInformationDto asset);
    }
}
