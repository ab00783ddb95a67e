/*
 * Declares client-to-hub calls for creating and deleting projects, handling join requests,
 * ownership and roles, releases and game client tokens, and reading projects and members; queries
 * return Task<T> and the other calls return a plain Task.
 */
using NordaDor.DTOs;
using NordaDor.Entities;
using NordaDor.Models.DTO;

namespace NordaDor
{
    public interface ISignalIRProjectServer
    {
        /// <summary>
        /// ProjectDescription is optional and defaults to null.
        /// </summary>
        Task CreateProject(string projectName, string? ProjectDescription = null);

        Task DeleteProject(int projectID);

        Task RequestToJoinProject(MembershipRequestDto request);

        Task<List<MembershipRequestDto>> GetJoinRequests(int projectID); 
        Task ApproveJoinRequest(int requestID);

        Task RejectJoinRequest(int requestID, string? reason);

        Task TransferOwnership(int projectID, int newOwnerUserID);

        Task UpdateMemberRole(int projectID, int userID, ProjectRole newRole);

        // Releases
        Task CreateRelease(int projectID, CreateReleaseRequestDto request);
        Task CreateGameClientToken(int projectID, GameClientTokenCreationRequestDto gameClientTokenCreationRequest);

        /// <summary>
        /// The ProjectDto result is nullable, so callers must handle a missing project.
        /// </summary>
        Task<ProjectDto?> GetProject(int projectID);
        Task<List<ProjectDto>> GetAllProjects();

        Task JoinProjectGroup(int projectID);

        Task<List<ProjectUserDto>> GetProjectMembers(int projectID, int Page, int CountPerPage);
    }
}
