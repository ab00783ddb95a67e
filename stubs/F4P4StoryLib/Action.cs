// Stand-in for the story library F4P4StoryLib, which this repository does not hold: only the
// type that NordaDor names.
namespace F4P4StoryLib.StoryLibExternal.Action.Interfaces
{
    public interface IStoryAction
    {
    }
}
