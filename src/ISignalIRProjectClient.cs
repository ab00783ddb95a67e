/*
 * Declares the calls the hub makes on a client about project joins, role changes, removal, join
 * requests, project updates, new members and releases; every method returns a plain Task.
 */
using NordaDor.DTOs;
using NordaDor.Entities;
using NordaDor.Models.DTO;

namespace NordaDor
{
    public interface ISignalIRProjectClient
    {
        Task JoinedProject(ProjectDto project);

        // Project/Join Requests Methods

        Task ProjectRoleUpdated(string projectName, int projectID, ProjectRole oldRole, ProjectRole newRole);

        /// <summary>
        /// removerUsername and reason are nullable, so handlers must accept calls where either one
        /// is absent.
        /// </summary>
        Task RemovedFromProject(string projectName, int projectID, string? removerUsername, string? reason, bool isProjectDeleted);

        Task ReceiveOrUpdateProjectJoinRequest(MembershipRequestDto request);

        Task MyJoinRequestUpdated(MembershipRequestDto updatedRequest);

        Task ReceiveProjectUpdates(ProjectDto Updates);

        Task ReceiveNewUserJoinedProject(int projectId, ProjectUserDto newUser);

        Task ProjectReleaseAddedOrUpdated(int projectId, ReleaseDto ReleaseInfo);
    }
}
