/*
 * Stores a game client token for a project: its label, token text, type, the id of the user who
 * created it, and its creation and expiry times.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace NordaDor.Entities
{
    public class GameClientTokenEntity
    {
        /// <summary>
        /// The database generates this value on insert.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int Id { get; set; }
        public string? Label { get; set; }
        public string? Token { get; set; }
        public DateTime CreatedTime { get; set; }
        public DateTime ExpiryTime { get; set; }
        public int CreatedByUserId { get; set; }
        /// <summary>
        /// Owning project's id; Project holds the related entity.
        /// </summary>
        public int ProjectId { get; set; }
        public ProjectEntity? Project { get; set; }
        public GameClientTokenType TokenType { get; set; }
    }
}
