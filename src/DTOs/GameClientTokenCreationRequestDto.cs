/*
 * A request to create a game client token with a label, lifetime and type; any value left unset
 * keeps its default.
 */
using System;

namespace NordaDor.DTOs
{
    public class GameClientTokenCreationRequestDto
    {
        public string Label { get; set; } = "New Token";
        public TimeSpan ExpiresIn { get; set; } = TimeSpan.FromDays(30); // default to 30 days
        public GameClientTokenType TokenType { get; set; }
    }
}
