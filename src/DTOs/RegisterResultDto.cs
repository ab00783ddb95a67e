/*
 * Declares RegisterResultDto, an internal class with no members.
 */
namespace NordaDor.DTOs
{
    class RegisterResultDto
    {
    }
}
