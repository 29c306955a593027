/*
 * Plain address holder whose region is of type TRegion, so callers choose how a region is
 * represented.
 */
using System;

namespace Caramel.Entities
{
    [Serializable]
    public class Address<TRegion>
    {
        public virtual string PrimaryAddress { get; set; }

        public virtual string SecondaryAddress { get; set; }

        public virtual string City { get; set; }

        public virtual TRegion Region { get; set; }

        public virtual string PostalCode { get; set; }
    }
}
