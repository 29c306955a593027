/*
 * Base class for entities identified by an ID: two entities are equal when they have the same ID
 * and runtime type, and an entity whose ID still has its default value is equal only to itself.
 */
using System;
using System.Collections.Generic;

namespace Caramel.Entities
{
    [Serializable]
    public abstract class Entity<TID> : IEntity<TID>
    {
        public virtual TID ID { get; protected set; }

        object IEntity.ID
        {
            get { return ID; }
        }

        private bool IsTransient
        {
            get { return EqualityComparer<TID>.Default.Equals(ID, default(TID)); }
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as Entity<TID>);
        }

        public virtual bool Equals(Entity<TID> other)
        {
            if (other == null)
                return false;

            // Only the other entity's ID is checked here; an other with a default ID matches only
            // the same instance.
            if (other.IsTransient)
                return ReferenceEquals(this, other);

            return other.ID.Equals(ID) &&
                other.GetType() == GetType();
        }

        public override int GetHashCode()
        {
            // A transient entity hashes by reference, so its hash changes once an ID is assigned.
            if (IsTransient)
                return base.GetHashCode();

            return ID.GetHashCode();
        }
    }
}
