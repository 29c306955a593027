/*
 * Abstract audited entity that implements IPerson, holding each name part as a separate settable
 * string property.
 */
using System;

namespace Caramel.Entities
{
    [Serializable]
    public abstract class Person<TID> : MutableEntity<TID>, IPerson
    {
        public virtual string Prefix { get; set; }

        public virtual string FirstName { get; set; }

        public virtual string MiddleName { get; set; }

        public virtual string LastName { get; set; }

        public virtual string Suffix { get; set; }
    }
}
