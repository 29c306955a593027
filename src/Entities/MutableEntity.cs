/*
 * Extends ImmutableEntity with the update time, the updater and the Version counter, so the class
 * carries both creation and update audit data.
 */
using System;

namespace Caramel.Entities
{
    [Serializable]
    public abstract class MutableEntity<TID> : ImmutableEntity<TID>, IMutableEntity<TID>
    {
        public virtual string UpdatedBy { get; set; }

        public virtual DateTime? Updated { get; set; }

        public virtual int Version { get; set; }
    }
}
