/*
 * Records one user's request to join a project with a chosen role. It keeps when the request was
 * made, a description, and the request's current status and status message.
 */
using NordaDor.Models;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace NordaDor.Entities;

[Serializable]
public class ProjectMembershipRequestEntity
{
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int RequestID { get; set; }
    public int RequestProjectID { get; set; }
    public ProjectEntity? RequestProject { get; set; }
    public int RequestedByUserID { get; set; }
    public UserEntity? RequestedByUser { get; set; }
    public ProjectRole RequestedRole { get; set; }
    /// <summary>
    /// Defaults to the UTC time at construction unless it is assigned.
    /// </summary>
    public DateTime RequestedDate { get; set; } = DateTime.UtcNow;
    public string RequestDescription { get; set; } = string.Empty;
    public ProjectMembershipRequestStatus Status { get; set; }
    public string StatusMessage { get; set; } = string.Empty;

    /// <summary>
    /// Not stored. RequestedByUser must be set first, because the null-forgiving access throws
    /// NullReferenceException when it is null.
    /// </summary>
    [NotMapped]
    public string RequestedByUsername => RequestedByUser!.Username!;
}
