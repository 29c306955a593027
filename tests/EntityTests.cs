/*
 * Checks the entity types from Caramel.Entities through small private subclasses. It tests that
 * entities compare by ID and concrete type, with an ID of zero handled separately, that entity
 * properties hold what is set and can be read through their interfaces, and that the WhereIsActive
 * and WhereNameIs query extensions filter and order.
 */
namespace Caramel.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Caramel.Entities;
    using Xunit;

    public class EntityTests
    {
        /// <summary>
        /// Employee and Contractor share the Person&lt;int&gt; base and differ only in type, so the
        /// equality test can tell apart objects that have the same ID.
        /// </summary>
        private class Employee : Person<int>
        {
            public Employee(int id)
            {
                ID = id;
            }
        }

        private class Contractor : Person<int>
        {
            public Contractor(int id)
            {
                ID = id;
            }
        }

        private class State : PoliticalUnit<int>
        {
        }

        /// <summary>
        /// Step implements both ISequencedEntity and INamedEntity, so WhereNameIs can be applied to
        /// a query typed as ISequencedEntity.
        /// </summary>
        private class Step : ISequencedEntity, INamedEntity
        {
            public int Sequence { get; set; }

            public string Name { get; set; }

            public bool IsActive { get; set; }
        }

        [Fact]
        public void EqualityBySameIdAndType()
        {
            Assert.Equal(new Employee(1), new Employee(1));
            Assert.NotEqual(new Employee(1), new Employee(2));
            Assert.False(new Employee(1).Equals(new Contractor(1)));
            Assert.False(new Employee(1).Equals((object)null));
            Assert.Equal(1, ((IEntity)new Employee(1)).ID);
            // The set keeps a single item only if two equal entities also give the same hash code.
            Assert.Single(new HashSet<Employee> { new Employee(1), new Employee(1) });

            // The test expects an entity with ID 0 to equal only itself: two such objects differ,
            // and Employee 1 does not equal it either.
            var unsaved = new Employee(0);
            Assert.True(unsaved.Equals(unsaved));
            Assert.False(unsaved.Equals(new Employee(0)));
            Assert.False(new Employee(1).Equals(unsaved));
        }

        [Fact]
        public void EntitiesHoldWhatIsSet()
        {
            var country = new Country<int> { Name = "Canada", Regions = new List<Region<int>>() };
            var region = new Region<int> { Name = "Quebec", Country = country };
            country.Regions.Add(region);
            var state = new State { Name = "Ohio", Abbreviation = "OH" };
            var created = new DateTime(2020, 1, 2);
            var person = new Employee(7)
            {
                FirstName = "Ada", LastName = "Lovelace",
                Created = created, CreatedBy = "admin", Updated = created, UpdatedBy = "editor", Version = 2,
            };
            var address = new Address<Region<int>> { City = "Montreal", Region = region, PostalCode = "H2X" };
            var contact = new ContactInformation { PrimaryEmail = "ada@example.org" };

            Assert.True(country.IsActive);
            Assert.Equal("Canada", country.ToString());
            Assert.Same(country, country.Regions.Single().Country);
            Assert.Equal("OH", state.Abbreviation);
            Assert.Equal("Lovelace", ((IPerson)person).LastName);
            Assert.Equal(created, ((IImmutable)person).Created);
            Assert.Equal("admin", person.CreatedBy);
            Assert.Equal("editor", ((IMutable)person).UpdatedBy);
            Assert.Equal(2, person.Version);
            Assert.Same(region, address.Region);
            Assert.Equal("ada@example.org", contact.PrimaryEmail);
        }

        [Fact]
        public void QueriesFilterAndOrder()
        {
            // The middle Peru is inactive, so WhereIsActive keeps Chile and the last Peru,
            // WhereNameIs("Peru") keeps both Perus, and chaining the two leaves one.
            var countries = new[]
            {
                new Country<int> { Name = "Chile" },
                new Country<int> { Name = "Peru", IsActive = false },
                new Country<int> { Name = "Peru" },
            }.AsQueryable();

            Assert.Equal(new[] { "Chile", "Peru" }, countries.WhereIsActive<Country<int>>().Select(c => c.Name));
            Assert.Equal(2, countries.WhereNameIs<Country<int>>("Peru").Count());
            Assert.Equal(1, countries.WhereNameIs<Country<int>>("Peru").WhereIsActive<Country<int>>().Count());

            IQueryable<ISequencedEntity> steps = new[] { new Step { Sequence = 3, Name = "b" }, new Step { Sequence = 2, Name = "a" }, new Step { Sequence = 1, Name = "b" } }.AsQueryable();
            // The expected 1, 3 lists the two b steps by ascending Sequence, not in their source
            // order of 3 then 1.
            Assert.Equal(new[] { 1, 3 }, steps.WhereNameIs<Step>("b").Select(s => s.Sequence));
        }
    }
}
