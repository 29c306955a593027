using System;
using System.Collections.Generic;

namespace Caramel.Entities
{
    /// <summary>
    /// A <see cref="Country{TID}"/> is a local political unit with its own control mechanism.
    /// </summary>
    [Serializable]
    public class Country<TID> : PoliticalUnit<TID>
    {
        /// <summary>
        /// Settable list that stays null until assigned; no constructor creates it.
        /// </summary>
        public virtual IList<Region<TID>> Regions { get; set; }
    }
}
