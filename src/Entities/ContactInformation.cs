/*
 * Plain holder for three phone numbers and two email addresses, each stored as an unvalidated
 * string.
 */
using System;

namespace Caramel.Entities
{
    [Serializable]
    public class ContactInformation
    {
        public virtual string HomePhone { get; set; }

        public virtual string MobilePhone { get; set; }

        public virtual string WorkPhone { get; set; }

        public virtual string PrimaryEmail { get; set; }

        public virtual string AlternateEmail { get; set; }
    }
}
