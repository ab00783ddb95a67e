/*
 * Holds the outcome of a login: the access and refresh tokens, a result code and the time the
 * access token expires.
 */
namespace NordaDor.DTOs;

public class LoginResultDto
{
    public string? AccessToken { get; set; }
    public string? RefreshToken { get; set; }
    public LoginResult Result { get; set; }
    public DateTime AccessTokenExpiration { get; set; } // Access token expiration

    /// <summary>
    /// Leaves both tokens null, Result at its enum default and the expiration at DateTime.MinValue.
    /// </summary>
    public LoginResultDto(){}

    public LoginResultDto(string accessToken, string refreshToken, LoginResult result, DateTime accessTokenExpiration)
    {
        AccessToken = accessToken;
        RefreshToken = refreshToken;
        Result = result;
        AccessTokenExpiration = accessTokenExpiration;
    }
}
