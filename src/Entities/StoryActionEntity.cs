namespace NordaDor.Entities
{
    /// <summary>
    /// A story action stored for a project.
    /// </summary>
    public class StoryActionEntity
    {
    }
}
