/*
 * Lists the outcomes of a registration attempt: success, failure or error.
 */
namespace NordaDor
{
    public enum RegistrationResult
    {
        Success,
        Failure,
        Error
    }
}
