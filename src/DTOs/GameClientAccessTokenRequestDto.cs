/*
 * Carries a game client's name, token string, optional version and token type for an access-token
 * request.
 */
namespace NordaDor.DTOs
{
    public class GameClientAccessTokenRequestDto
    {
        public required string ClientName { get; set; } = "New Client";
        public required string ClientTokenString { get; set; }
        public string? ClientVersionString { get; set; }
        public GameClientTokenType TokenType{ get; set; }
    }
}
