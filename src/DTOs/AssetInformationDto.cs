/*
 * Describes a stored asset: its ids, type, logical path, a CDN link, a thumbnail link and content
 * type, with the file name derived from the path.
 */
using F4P4StoryLib.StoryLibExternal.Asset;

namespace NordaDor.DTOs
{
    public class AssetInformationDto
    {
        /// <summary>
        /// Both ids are required, so every object initializer must set them.
        /// </summary>
        public required int AssetId { get; set; }
        public required int ProjectId { get; set; }
        public StoryAssetType Type { get; set; }
        public string? LogicalPath { get; set; } // absolute within project: "Assets/Icons/hero.png"
        public string? Uri { get; set; } // contains working cdn uri for this asset.
        public string? ThumbnailUri { get; set; }
        public string? ContentType { get; set; }
        /// <summary>
        /// Gives "hero.png" for "Assets/Icons/hero.png".
        /// </summary>
        public string Name => Path.GetFileName(LogicalPath);
    }
}
