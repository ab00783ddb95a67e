namespace NordaDor.Entities
{
    /// <summary>
    /// A stored release of a project.
    /// </summary>
    public class ReleaseEntity
    {
    }
}
