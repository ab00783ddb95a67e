namespace NordaDor
{
    /// <summary>
    /// Provides the accepted game client token type
    /// </summary>
    public enum GameClientTokenType
    {
        /// <summary>
        /// Grants a client access to any url of a project containing the value "debug"
        /// </summary>
        Debug,
        /// <summary>
        /// Grants a client access to any url of a project containing the value "alpha";
        /// </summary>
        Alpha,
        /// <summary>
        /// Grants a client access to any url of a project containing the value "beta";
        /// </summary>
        Beta,
        /// <summary>
        /// Grants a client access to any url of a project containing the value "release";
        /// </summary>
        Release
    }
}
