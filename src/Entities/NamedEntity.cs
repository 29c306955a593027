using System;

namespace Caramel.Entities
{
    /// <summary>
    /// A <see cref="NamedEntity{TID}"/> is an <see cref="Entity{TID}"/> that implements its
    /// name as a single string. This may be every flexible as well as quite arbitrary - Not by name only can one know
    /// somebody.
    /// </summary>
    [Serializable]
    public abstract class NamedEntity<TID> : MutableEntity<TID>, INamedEntity<TID>
    {
        public NamedEntity()
        {
            // Defaults to active, so new entities pass WhereIsActive until deactivated.
            this.IsActive = true;
        }

        public virtual string Name { get; set; }

        public virtual bool IsActive { get; set; }

        /// <summary>
        /// Text form is the name alone, so it is null while Name is unset.
        /// </summary>
        public override string ToString()
        {
            return this.Name;
        }
    }
}
