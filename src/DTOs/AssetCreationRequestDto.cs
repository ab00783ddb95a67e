/*
 * Carries a request to create an asset. It holds the asset's project-relative path and type, and
 * derives the file name from the path.
 */
using F4P4StoryLib.StoryLibExternal.Asset;

namespace NordaDor.DTOs
{
    public class AssetCreationRequestDto
    {
        public string? LogicalAssetPath { get; set; } // e.g. "Assets/Textures/Skybox/HDR_04_Forrest_Ref.hdr"
        public StoryAssetType AssetType { get; set; } // e.g. StoryAssetType.Texture
        /// <summary>
        /// Yields null when LogicalAssetPath is null.
        /// </summary>
        public string LogicalAssetName => Path.GetFileName(LogicalAssetPath); // e.g. "HDR_04_Forrest_Ref.hdr"
    }
}
