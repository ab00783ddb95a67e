/*
 * Lists the states a project membership request can be in.
 */
namespace NordaDor
{
    public enum ProjectMembershipRequestStatus
    {
        Pending,
        Approved,
        Rejected,
        Cancelled
    }
}
