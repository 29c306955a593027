/*
 * Entity identity, exposed both as an untyped object and as a typed TID.
 */
using System;

namespace Caramel.Entities
{
    public interface IEntity
    {
        object ID { get; }
    }

    public interface IEntity<TID> : IEntity, IEquatable<Entity<TID>>
    {
        new TID ID { get; }
    }
}
