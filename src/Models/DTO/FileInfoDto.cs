/*
 * Describes a file by path, hash, content type and asset type; the asset type defaults to
 * ProjectFile when unset.
 */
using F4P4StoryLib.StoryLibExternal.Asset;

namespace NordaDor.Models.DTO
{
    public class FileInfoDto
    {
        public string? Path { get; set; }
        public string? Hash { get; set; }
        public StoryAssetType AssetType { get; set; } = StoryAssetType.ProjectFile;
        public string? ContentType { get; set; }
    }
}
