/*
 * Declares hub notifications about story actions, each naming the acting user; added and updated
 * actions arrive as raw bytes, the others as an action ID.
 */
using NordaDor.DTOs;
using NordaDor.Entities;


namespace NordaDor
{
    public interface ISignalIRStoryActionClient
    {
        Task StoryActionAdded(ProjectUserEntity user, byte[] action);
        Task StoryActionUpdated(ProjectUserEntity user, byte[] action);
        Task StoryActionDeleted(ProjectUserEntity user, int actionId);
        Task StoryActionEditBegan(ProjectUserEntity user, int actionId);
        Task StoryActionEditEnded(ProjectUserEntity user, int actionId);
    }
}
