/*
 * Adds the name and active flag to the audited, mutable typed-ID entity.
 */
namespace Caramel.Entities
{
    public interface INamedEntity<TID> : IMutableEntity<TID>, INamedEntity
    {
    }
}
