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

        public override bool Equals(object obj)
        {
            return Equals(obj as Entity<TID>);
        }

        public virtual bool Equals(Entity<TID> other)
        {
            if (other == null)
                return false;

            if (EqualityComparer<TID>.Default.Equals(other.ID, default(TID)))
                return ReferenceEquals(this, other);

            return other.ID.Equals(ID) &&
                other.GetType() == GetType();
        }

        public override int GetHashCode()
        {
            if (EqualityComparer<TID>.Default.Equals(ID, default(TID)))
                return base.GetHashCode();

            return ID.GetHashCode();
        }
    }
}
