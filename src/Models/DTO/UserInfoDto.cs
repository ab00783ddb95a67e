namespace NordaDor.Models.DTO
{
    /// <summary>
    /// A user as exchanged between client and server.
    /// </summary>
    public class UserInfoDto
    {
    }
}
