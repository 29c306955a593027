namespace Caramel.Example
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Caramel.Entities;
    using CommonServiceLocator;

    /// <summary>
    /// The caller's part: a service locator over a dictionary, keyed by service type and name.
    /// </summary>
    public class DictionaryServiceLocator : ServiceLocatorImplBase
    {
        private readonly Dictionary<string, object> _services = new Dictionary<string, object>();

        public void Register<T>(T service, string key = null)
        {
            _services[KeyOf(typeof(T), key)] = service;
        }

        protected override object DoGetInstance(Type serviceType, string key)
        {
            return _services[KeyOf(serviceType, key)];
        }

        protected override IEnumerable<object> DoGetAllInstances(Type serviceType)
        {
            return _services.Values.Where(serviceType.IsInstanceOfType);
        }

        private static string KeyOf(Type serviceType, string key)
        {
            return serviceType.FullName + "|" + key;
        }
    }

    /// <summary>
    /// The caller's part: a repository that keeps its entities in memory.
    /// </summary>
    public class InMemoryRepository<T> : IRepository<T>
        where T : class, IEntity
    {
        private readonly List<T> _items = new List<T>();

        public T Get(object id)
        {
            return _items.FirstOrDefault(e => Equals(e.ID, id));
        }

        public void Save(T entity)
        {
            if (!_items.Contains(entity))
                _items.Add(entity);
        }

        public void Delete(T entity)
        {
            _items.Remove(entity);
        }

        public void DeleteAll()
        {
            _items.Clear();
        }

        public IQueryable<T> All
        {
            get { return _items.ToList().AsQueryable(); }
        }
    }

    /// <summary>
    /// The caller's part: a unit of work that records its outcome and leaves the ambient stack when disposed.
    /// </summary>
    public class InMemoryUnitOfWork : IUnitOfWork
    {
        public InMemoryUnitOfWork(string name)
        {
            ID = Guid.NewGuid();
            Name = name;
        }

        public Guid ID { get; private set; }

        public string Name { get; private set; }

        public bool WasCommitted { get; private set; }

        public bool WasRolledBack { get; private set; }

        public void Commit()
        {
            WasCommitted = true;
        }

        public void Rollback()
        {
            WasRolledBack = true;
        }

        public void Evict(object entity)
        {
        }

        public void Dispose()
        {
            UnitOfWork.DisposeOfUnitOfWork(this);
        }
    }

    /// <summary>
    /// The caller's part: creates in-memory units of work and keeps each one it created.
    /// </summary>
    public class InMemoryUnitOfWorkFactory : IUnitOfWorkFactory
    {
        public readonly List<InMemoryUnitOfWork> Created = new List<InMemoryUnitOfWork>();

        public IUnitOfWork Create(string name)
        {
            Created.Add(new InMemoryUnitOfWork(name));
            return Created.Last();
        }

        public IUnitOfWork CreateReadOnly(string name)
        {
            return Create(name);
        }
    }
}
