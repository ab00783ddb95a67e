// Stand-in for the story library F4P4StoryLib, which this repository does not hold: only the
// types that NordaDor names.
namespace F4P4StoryLib.StoryLibExternal.Asset
{
    public enum StoryAssetType
    {
        ProjectFile,
        Texture
    }

    public interface IRawDataStorageInfo
    {
    }

    public enum RawDataStorageType
    {
    }
}

namespace F4P4StoryLib.StoryLibExternal.Asset.Interfaces
{
    public interface IStoryAsset
    {
    }
}
