namespace NordaDor.DTOs
{
    /// <summary>
    /// Request to publish a release. Every field may be null, so it is up to the receiver to
    /// validate them.
    /// </summary>
    public class CreateReleaseRequestDto
    {
        public string? DisplayName { get; set; }
        public string? Description { get; set; }
        public string? ReleaseVersion { get; set; }
        // ManifestPath references a manifest asset such as "Builds/Steam/Editor/manifest.json"
        public string? ManifestPath { get; set; }
        // AssetsRootPath references the object array containing these assets e.g. "Builds/Steam/Editor/assets.json"
        // need not be a manifest, only really serves as a list of all assets applicable to this release.
        public string? AssetsRootPath { get; set; }
    }
}
