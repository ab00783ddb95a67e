using F4P4StoryLib.StoryLibExternal.Action.Interfaces;
using NordaDor.Entities;


namespace NordaDor
{
    public interface ISignalIRStoryActionServer
    {
        /// <summary>
        /// Returns the server-assigned ID of the new action; actionPath defaults to "root" when
        /// omitted.
        /// </summary>
        Task<int> AddStoryAction(int projectID, string actionPath = "root");
        Task UpdateStoryAction(int projectID, byte[] action);
        Task DeleteStoryAction(int projectID, int actionId);
        Task StoryActionEditBegin(int projectID, int actionId);
        Task StoryActionEditEnd(int projectID, int actionId);

        #region Async methods for querying stories
        Task<List<IStoryAction>> GetAllActions(int projectID);

        /// <summary>
        /// Returns up to count actions starting at startActionId, in contrast to GetActionsAfter,
        /// which starts after the given ID.
        /// </summary>
        Task<List<IStoryAction>> GetActions(int projectID, int startActionId, int count);

        /// <summary>
        /// Retrieves a specified number of elements after a given action in the stream of actions within a project.
        /// </summary>
        /// <param name="projectID">Project to retrive the stream from</param>
        /// <param name="lastSeenActionId">ID of the last action already retrieved</param>
        /// <param name="count">count of actions to retrieve</param>
        /// <returns></returns>
        Task<List<IStoryAction>> GetActionsAfter(int projectID, int lastSeenActionId, int count);

        /// <summary>
        /// Nagivates project with paginated calls
        /// </summary>
        /// <param name="countPerPage">Number of actions inside of a page</param>
        /// <param name="pageNumber">Index of the page</param>
        /// <returns></returns>
        Task<List<IStoryAction>> GetActionsPaged(int projectID, int pageNumber, int countPerPage);

        /// <summary>
        /// Fetches a single action by its ID within the project.
        /// </summary>
        Task<IStoryAction> GetActionByID(int projectID,int actionId);
        #endregion

    }
}
