/*
 * Combines a typed ID with the creation audit fields of IImmutable.
 */
namespace Caramel.Entities
{
    public interface IImmutableEntity<TID> : IEntity<TID>, IImmutable
    {
    }
}
