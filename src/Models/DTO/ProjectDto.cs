/*
 * A project view for one user. It carries the project details, that user's join date and role,
 * optional member and request lists, and a member count.
 */
namespace NordaDor.Models.DTO
{
    public class ProjectDto
    {
        public int ProjectId { get; set; }
        public string ProjectName { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public DateTime CreatedDate { get; set; }
        public DateTime JoinedDate { get; set; }
        public ICollection<ProjectUserDto>? ProjectUsers { get; set; }
        public ICollection<MembershipRequestDto>? MembershipRequests { get; set; }
        /// <summary>
        /// Required, so every object initializer must set it.
        /// </summary>
        public required ProjectRole MyRole { get; set; }
        public int MembersCount { get; set; }
    }
}
