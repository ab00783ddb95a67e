namespace NordaDor.Entities
{
    /// <summary>
    /// One recorded activity of a project.
    /// </summary>
    public class ProjectActivityEntity
    {
    }
}
