namespace NordaDor.DTOs
{
    /// <summary>
    /// A project release as sent to clients.
    /// </summary>
    public class ReleaseDto
    {
    }
}
