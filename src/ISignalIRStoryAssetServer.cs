using NordaDor.DTOs;
using NordaDor.Entities;
using F4P4StoryLib.StoryLibExternal.Action.Interfaces;
using F4P4StoryLib.StoryLibExternal.Asset.Interfaces;


namespace NordaDor
{
    public interface ISignalIRStoryAssetServer
    {
        /// <summary>
        /// Used to add a story asset to the project file
        /// </summary>
        /// <param name="projectID">Project to operate on</param>
        /// <param name="storyAssetInfo">Asset information</param>
        /// <returns>ID of the new asset</returns>
        Task<int> AddStoryAsset(int projectID, AssetCreationRequestDto storyAssetInfo);

        /// <summary>
        /// Used to delete a Story Asset
        /// </summary>
        /// <param name="projectID">Project to operate on</param>
        /// <param name="assetKey">Asset key of the asset to delete</param>
        /// <returns></returns>
        Task DeleteStoryAsset(int projectID, string assetKey);

        /// <summary>
        /// Used to update an existing Story asset in the project's file
        /// </summary>
        /// <param name="projectID">Project to operate on</param>
        /// <param name="storyAssetInfo">Asset information update</param>
        /// <returns></returns>
        Task UpdateStoryAsset(int projectID,AssetCreationRequestDto storyAssetInfo);

        /// <summary>
        /// Returns every asset of the project in one call.
        /// </summary>
        Task<IList<IStoryAsset>> GetAllAssets(int projectID);
        /// <summary>
        /// Only assets changed since the given time are returned, letting a client catch up after
        /// reconnecting.
        /// </summary>
        Task<IList<IStoryAsset>> GetAllAssetsSince(int projectID, DateTime Since);

        Task<IList<IStoryAsset>> GetAssetsPaged(int projectID,int pageNumber, int assetsPerPage);

        /// <summary>
        /// Cursor-style paging: pass the last asset ID already received and the number wanted next.
        /// </summary>
        Task<IList<IStoryAsset>> GetAssetsAfter(int projectID,int lastSeenAssetId, int count);

        Task<IList<AssetInformationDto>> GetAssetsInPath(int projectID, string Path);

        /// <summary>
        /// Searches below RootPath for assets matching Query.
        /// </summary>
        Task<IList<AssetInformationDto>> GetAssetsInPathFilterBy(int projectID, string RootPath, string Query);
    }
}
