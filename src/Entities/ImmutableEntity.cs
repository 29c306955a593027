/*
 * Entity base class that adds settable creation time and creator to the ID-based equality of
 * Entity.
 */
using System;

namespace Caramel.Entities
{
    [Serializable]
    public abstract class ImmutableEntity<TID> : Entity<TID>, IImmutableEntity<TID>
    {
        public virtual string CreatedBy { get; set; }

        public virtual DateTime? Created { get; set; }
    }
}
