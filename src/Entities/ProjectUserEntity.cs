namespace NordaDor.Entities
{
    /// <summary>
    /// A user's membership of one project.
    /// </summary>
    public class ProjectUserEntity
    {
    }
}
