/*
 * Links a user to a project with a role and join date; initializers must set every property.
 */
namespace NordaDor.Models.DTO
{
    public class ProjectUserDto
    {
        public required int projectId { get; set; }
        public required UserInfoDto user { get; set; }
        public required ProjectRole role { get; set; }
        public required DateTime joinedDate { get; set; } = DateTime.UtcNow;
    }
}
