/*
 * Declares asset data upload and download, keyed by project and asset IDs.
 */
namespace NordaDor
{
    public interface AssetControllerServer
    {
        Task<bool> UploadAssetData(int ProjectID, int AssetEntityID, bool OverWrite = false);

        Task<bool> DownloadAssetData(int ProjectID, int AssetEntityID);
    }
}
