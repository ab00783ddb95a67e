namespace NordaDor.Entities
{
    /// <summary>
    /// A stored user account.
    /// </summary>
    public class UserEntity
    {
        public string? Username { get; set; }
    }
}
