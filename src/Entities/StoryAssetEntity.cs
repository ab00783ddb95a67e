/*
 * A database entity for a project asset that implements IStoryAsset. It holds the type, file URI,
 * hash, content type, key, owning project and logical location, with the file name derived from
 * the logical path.
 */
using F4P4StoryLib.StoryLibExternal.Asset;
using F4P4StoryLib.StoryLibExternal.Asset.Interfaces;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace NordaDor.Entities;

public class StoryAssetEntity : IStoryAsset
{
    /// <summary>
    /// Identity key that the database assigns.
    /// </summary>
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }
    public StoryAssetType Type { get; set; }
    public string? FileURI { get; set; }
    public string? Hash { get; set; }
    public string? ContentType { get; set; }
    public string? Key { get; set; }
    public int ProjectId { get; set; }
    public ProjectEntity? Project { get; set; }

    // Logical path within the project, using '/' as separator , e.g.
    // "Assets/Textures/Skybox/Sky.hdr"
    public string? LogicalPath { get; set; }
    // The folder containing this asset, e.g. "Assets/Textures/Skybox"
    public string? LogicalParentPath { get; set; }
    /// <summary>
    /// Not stored and computed from LogicalPath: "Assets/Textures/Skybox/Sky.hdr" gives "Sky.hdr",
    /// and a null path gives null.
    /// </summary>
    [NotMapped]
    public string Name => Path.GetFileName(LogicalPath);
}
