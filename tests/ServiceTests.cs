/*
 * Tests the static facades that resolve services through the common service locator: LocalStorage,
 * SystemTime, CurrentUser, UnitOfWork and Repository<T>. Each test instance builds a fresh
 * DictionaryServiceLocator with an InMemoryUnitOfWorkFactory and installs it as the global
 * provider, so registrations made in one test do not reach the next. The factory's Created list
 * shows how many units each call opened, and UnitOfWork.Current is expected to be empty again at
 * the end.
 */
namespace Caramel.Tests
{
    using System;
    using System.Linq;
    using System.Security.Principal;
    using System.Threading;
    using Caramel.Entities;
    using Caramel.Example;
    using CommonServiceLocator;
    using Xunit;

    /// <summary>
    /// Tests that set the static service locator; they share one collection so that they never run in parallel.
    /// </summary>
    [Collection("ServiceLocator")]
    public class ServiceTests
    {
        private class FixedTime : ISystemTime
        {
            public DateTime Now { get; set; }
        }

        private class NumberedCountry : Country<int>
        {
            public NumberedCountry(int id, string name)
            {
                ID = id;
                Name = name;
            }
        }

        private readonly DictionaryServiceLocator _locator = new DictionaryServiceLocator();

        private readonly InMemoryUnitOfWorkFactory _factory = new InMemoryUnitOfWorkFactory();

        /// <summary>
        /// The factory is registered before the provider is set, so any facade that resolves
        /// IUnitOfWorkFactory during a test finds it.
        /// </summary>
        public ServiceTests()
        {
            _locator.Register<IUnitOfWorkFactory>(_factory);
            ServiceLocator.SetLocatorProvider(() => _locator);
        }

        [Fact]
        public void LocalStorageIsTheRegisteredOneElseTheThreadDefault()
        {
            // Nothing is registered for ILocalStorage yet, so LocalStorage.Current is expected to
            // fall back to a ThreadLocalStorage.
            Assert.IsType<ThreadLocalStorage>(LocalStorage.Current);

            var storage = new ThreadLocalStorage();
            _locator.Register<ILocalStorage>(storage);

            Assert.Same(storage, LocalStorage.Current);
        }

        [Fact]
        public void SystemTimeIsTheRegisteredOneElseTheClock()
        {
            var before = DateTime.Now;
            Assert.InRange(SystemTime.Now, before, DateTime.Now);

            var now = new DateTime(2020, 5, 6, 7, 8, 9, DateTimeKind.Local);
            // With the Local kind, ToUniversalTime below shifts the value by the machine's offset,
            // and Today is expected to be the date part of the fixed moment.
            _locator.Register<ISystemTime>(new FixedTime { Now = now });

            Assert.Equal(now, SystemTime.Now);
            Assert.Equal(now.Date, SystemTime.Today);
            Assert.Equal(now.ToUniversalTime(), SystemTime.UtcNow);
        }

        [Fact]
        public void CurrentUserComesFromTheRegisteredSourceElseTheThreadPrincipal()
        {
            // The thread principal and CurrentUser.Identity are shared state, so both are saved
            // here and restored in finally.
            var principal = Thread.CurrentPrincipal;
            var identity = CurrentUser.Identity;
            try
            {
                Thread.CurrentPrincipal = new GenericPrincipal(new GenericIdentity("bob"), null);
                Assert.Equal("bob", CurrentUser.Name);

                // An identity source registered under this name takes precedence over the thread
                // principal; GenericIdentity counts a non-empty name as authenticated, which the
                // empty name set below is not.
                _locator.Register<ISource<IIdentity>>(new Source<IIdentity>(new GenericIdentity("alice", "test")), "CurrentUserSource");
                Assert.Equal("alice", CurrentUser.Name);
                Assert.True(CurrentUser.IsAuthenticated);

                CurrentUser.Identity = () => new GenericIdentity("");
                Assert.False(CurrentUser.IsAuthenticated);
            }
            finally
            {
                CurrentUser.Identity = identity;
                Thread.CurrentPrincipal = principal;
            }
        }

        [Fact]
        public void TryGetInstanceGivesNullWhereNothingIsRegistered()
        {
            // DoGetInstance indexes the dictionary, so an unregistered pair throws inside the
            // locator, and TryGetInstance is expected to turn that into null.
            Assert.Null(_locator.TryGetInstance<ISystemTime>());
            Assert.Null(_locator.TryGetInstance<ISystemTime>("key"));

            var time = new FixedTime();
            _locator.Register<ISystemTime>(time, "key");

            Assert.Same(time, _locator.TryGetInstance<ISystemTime>("key"));
            // The unkeyed lookup builds its key from the type name and a null key, which differs
            // from the one stored under key, so it finds nothing.
            Assert.Null(_locator.TryGetInstance<ISystemTime>());
        }

        [Fact]
        public void CommitCommitsAndLeavesNoCurrentUnit()
        {
            IUnitOfWork inside = null;

            var result = UnitOfWork.Commit(work => { inside = UnitOfWork.Current; return 5; });

            Assert.Equal(5, result);
            Assert.Same(_factory.Created.Single(), inside);
            Assert.True(inside.WasCommitted);
            Assert.False(inside.WasRolledBack);
            Assert.Null(UnitOfWork.Current);
        }

        [Fact]
        public void CommitRollsBackAndRethrowsOnAnException()
        {
            // The exception from the body is expected to reach the caller after the unit has been
            // rolled back and left.
            Assert.Throws<InvalidOperationException>(() => UnitOfWork.Commit(() => { throw new InvalidOperationException(); }));

            var work = _factory.Created.Single();
            Assert.True(work.WasRolledBack);
            Assert.False(work.WasCommitted);
            Assert.Null(UnitOfWork.Current);
        }

        [Fact]
        public void ReadOnlyNeverCommits()
        {
            Assert.Equal(3, UnitOfWork.ReadOnly(() => 3));
            UnitOfWork.ReadOnly(() => { });

            // Each ReadOnly call is expected to open one unit from the factory, and neither unit
            // is committed.
            Assert.Equal(2, _factory.Created.Count);
            Assert.True(_factory.Created.All(w => !w.WasCommitted));
            Assert.Null(UnitOfWork.Current);
        }

        [Fact]
        public void NestedUnitsStackAndUnstack()
        {
            using (var outer = UnitOfWork.Begin())
            {
                using (var inner = UnitOfWork.BeginReadOnly())
                {
                    // Disposing a unit calls UnitOfWork.DisposeOfUnitOfWork, so leaving each using
                    // block takes that unit off the ambient stack and makes the outer one current
                    // again.
                    Assert.Same(inner, UnitOfWork.Current);
                }

                Assert.Same(outer, UnitOfWork.Current);
            }

            Assert.Null(UnitOfWork.Current);
        }

        [Fact]
        public void RepositoryWithoutRegistrationNamesTheType()
        {
            var error = Assert.Throws<NullReferenceException>(() => Repository<Country<int>>.Current);

            Assert.Contains(typeof(Country<int>).ToString(), error.Message);
        }

        [Fact]
        public void RepositoryOpensItsOwnUnitOfWorkOrJoinsTheCurrentOne()
        {
            _locator.Register<IRepository<Country<int>>>(new InMemoryRepository<Country<int>>());

            // With no unit open, Save is expected to open and commit its own unit; inside the
            // Commit block the three calls join that one unit, so the count becomes two, not five.
            Repository<Country<int>>.Save(new NumberedCountry(1, "France"));
            Assert.True(_factory.Created.Single().WasCommitted);

            UnitOfWork.Commit(() =>
            {
                Repository<Country<int>>.Save(new NumberedCountry(2, "Spain"));
                Repository<Country<int>>.Save(new NumberedCountry(3, "Chile"));
                Repository<Country<int>>.Delete(1);
            });
            Assert.Equal(2, _factory.Created.Count);

            Assert.Equal("Spain", Repository<Country<int>>.Get(2).Name);
            // Delete(1) removed France by ID, and the in-memory list keeps insertion order, so
            // Spain comes before Chile.
            Assert.Equal(new[] { "Spain", "Chile" }, Repository<Country<int>>.All.Select(c => c.Name));

            Repository<Country<int>>.DeleteAll(c => c.Name == "Spain");
            Assert.Equal("Chile", Repository<Country<int>>.All.Single().Name);

            Repository<Country<int>>.Delete(Repository<Country<int>>.Get(3));
            Assert.Empty(Repository<Country<int>>.All);

            Repository<Country<int>>.Save(new NumberedCountry(4, "Peru"));
            Repository<Country<int>>.DeleteAll();
            Assert.Empty(Repository<Country<int>>.All);
            // The six committed units match the six writes made outside an open unit, with the
            // Commit block counted once; the other two units are not committed.
            Assert.Equal(8, _factory.Created.Count);
            Assert.Equal(6, _factory.Created.Count(w => w.WasCommitted));
            Assert.Null(UnitOfWork.Current);
        }
    }
}
