using System;

namespace Caramel.Entities
{
    /// <summary>
    /// A <see cref="PoliticalUnit{TID}"/> is a geographical area associated with some political process.
    /// </summary>
    [Serializable]
    public abstract class PoliticalUnit<TID> : NamedEntity<TID>
    {
        /// <summary>
        /// Short form alongside Name, with no length or uniqueness rule applied.
        /// </summary>
        public virtual string Abbreviation { get; set; }
    }
}
