/*
 * An entity that records where an asset's raw data is stored: the project, content hash, storage
 * path and storage type, linked to one StoryAssetEntity.
 */
using F4P4StoryLib.StoryLibExternal.Asset;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace NordaDor.Entities;

public class DEP_StoryAssetRawDataStorageInfoEntity : IRawDataStorageInfo
{
    /// <summary>
    /// The database assigns this key on insert.
    /// </summary>
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int RawDataStorageInfoId { get; set; }
    public int ProjectID { get; set; }
    public string? Hash { get; set; }
    public string? Path { get; set; }
    public RawDataStorageType StorageType { get; set; }
    /// <summary>
    /// Id value for the AssetEntity navigation below.
    /// </summary>
    public int AssetEntityId { get; set; }
    public StoryAssetEntity? AssetEntity { get; set; }
}
