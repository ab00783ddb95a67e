/*
 * A database entity for a project. It holds the name, description and creation date, plus
 * navigation collections to the project's users, actions, assets, membership requests, activities,
 * game client tokens and releases.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace NordaDor.Entities
{
    public class ProjectEntity
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int ProjectId { get; set; }
        /// <summary>
        /// It is required both as a data annotation and through the C# required modifier, so object
        /// initializers must supply it.
        /// </summary>
        [Required]
        public required string Name { get; set; }
        public string Description { get; set; } = string.Empty;
        public DateTime CreatedDate { get; set; }
        /// <summary>
        /// The navigation collections default to null, so callers must check them before iterating.
        /// </summary>
        public ICollection<ProjectUserEntity>? ProjectUsers { get; set; }
        public ICollection<StoryActionEntity>? StoryActions { get; set; }
        public ICollection<StoryAssetEntity>? StoryAssets { get; set; }
        public ICollection<ProjectMembershipRequestEntity>? MembershipRequests { get; set; }
        public ICollection<ProjectActivityEntity>? Activities { get; set; }
        public ICollection<GameClientTokenEntity>? GameClientTokens { get; set; }

        public ICollection<ReleaseEntity>? Releases { get; set; }

        /// <summary>
        /// It is left out of the mapping, so it is never stored and has to be filled in by whatever
        /// code reads the project.
        /// </summary>
        [NotMapped]
        public int MembersCount { get; set; }
    }
}
