/*
 * Declares CollectionEntity, an internal class with no members.
 */
namespace NordaDor.Entities
{
    class CollectionEntity
    {
    }
}
