/*
 * A name plus an active flag, so entities can be filtered without their ID type.
 */
namespace Caramel.Entities
{
    public interface INamedEntity
    {
        string Name { get; set; }

        bool IsActive { get; set; }
    }
}
