/*
 * Named entity that refers back to the Country it belongs to.
 */
using System;

namespace Caramel.Entities
{
    [Serializable]
    public class Region<TID> : NamedEntity<TID>
    {
        public virtual Country<TID> Country { get; set; }
    }
}
