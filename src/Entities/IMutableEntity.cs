/*
 * A typed-ID entity that carries both creation and update audit fields.
 */
namespace Caramel.Entities
{
    public interface IMutableEntity<TID> : IEntity<TID>, IImmutableEntity<TID>, IMutable
    {
    }
}
