/*
 * Lists the outcomes of a login attempt, including missing credentials and token expiry.
 */
namespace NordaDor
{
    public enum LoginResult
    {
        Success,
        Failure,
        Error,
        NoUsername,
        NoPassword,
        NoRefreshToken,
        RefreshTokenExpired,
        AccessTokenExpired,
        AlreadyLoggedIn
    }
}
