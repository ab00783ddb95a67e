/*
 * Declares hub calls that read or change user details, bio, username and password; none of them
 * takes a user ID, and each returns Task<T>.
 */
using NordaDor.DTOs;
using NordaDor.Models.DTO;

namespace NordaDor
{
    public interface ISignalIRUserServer
    {
        // User Info
        Task<int> GetUserID();

        Task<string> GetUsername();

        Task<string> GetBio();
        Task<UserInfoDto> GetUserInfo();

        Task<bool> SetBio(string bio);


        #region Account Update Methods
        Task<string> UpdateUsername(string currentPassword);

        Task<bool> UpdatePassword(string currentPassword, string newPassword, bool LogOutAll = false);
        #endregion
    }
}
