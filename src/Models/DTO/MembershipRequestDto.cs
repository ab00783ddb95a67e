/*
 * The transfer shape of a project membership request. Project, requester, role and status must be
 * set in initializers, and the date defaults to the construction time in UTC.
 */
namespace NordaDor.Models.DTO
{
    public class MembershipRequestDto
    {
        public int RequestID { get; set; }
        public required int ProjectID { get; set; }
        public required int RequesterUserID { get; set; }
        /// <summary>
        /// Optional requester details carried alongside the required requester id.
        /// </summary>
        public UserInfoDto? RequesterUser { get; set; }
        public required ProjectRole RequestedRole { get; set; }
        public DateTime RequestedDate { get; set; } = DateTime.UtcNow;
        public string RequestDescription { get; set; } = string.Empty; 
        public required ProjectMembershipRequestStatus Status { get; set; }
        public string? StatusMessage { get; set; }
    }
}
