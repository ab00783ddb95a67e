/*
 * A snapshot of a project's name and id with a list of members, each given by user id, username
 * and role.
 */
namespace NordaDor.Models;

public class ProjectStatus
{
    public string? ProjectName { get; set; }
    public int ProjectID { get; set; }
    public List<ProjectMemberInfo>? Members { get; set; }
}

public class ProjectMemberInfo
{
    public int UserID { get; set; }
    public string? Username { get; set; }
    public ProjectRole Role { get; set; }
}
