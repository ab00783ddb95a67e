// Stand-in for the back end server, which this repository does not hold: an in-memory hub with
// only the calls that the example and the tests make.
using Microsoft.AspNetCore.SignalR;
using NordaDor.Models.DTO;

namespace NordaDor.BackEndServer
{
    /// <summary>
    /// Keeps projects in the list it is given; callbacks go out by the ISignalIRClient names.
    /// </summary>
    public class ProjectHub : Hub<ISignalIRClient>
    {
        private readonly List<ProjectDto> _projects;

        public ProjectHub(List<ProjectDto> projects)
        {
            _projects = projects;
        }

        public async Task CreateProject(string projectName, string? ProjectDescription)
        {
            ProjectDto project;
            lock (_projects)
            {
                project = new ProjectDto
                {
                    ProjectId = _projects.Count + 1,
                    ProjectName = projectName,
                    Description = ProjectDescription ?? string.Empty,
                    CreatedDate = DateTime.UtcNow,
                    MyRole = ProjectRole.Owner
                };
                _projects.Add(project);
            }
            await Clients.Caller.JoinedProject(project);
        }

        public Task<List<ProjectDto>> GetAllProjects()
        {
            lock (_projects)
            {
                return Task.FromResult(_projects.ToList());
            }
        }

        public Task<ProjectDto?> GetProject(int projectID)
        {
            lock (_projects)
            {
                return Task.FromResult(_projects.FirstOrDefault(p => p.ProjectId == projectID));
            }
        }
    }
}
