namespace NordaDor
{
    /// <summary>
    /// represents the types of credentials used for login
    /// </summary>
    public enum LoginCredentials
    {
        /// <summary>
        /// Indicates a refresh token
        /// </summary>
        RefreshToken,
        /// <summary>
        /// indicates a username
        /// </summary>
        Username,
        /// <summary>
        /// indicates a password
        /// </summary>
        Password
    }
}
