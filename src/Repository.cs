namespace Caramel
{
    using System;
    using System.Linq;
    using System.Linq.Expressions;
    using CommonServiceLocator;
    using Caramel.Linq;

    /// <summary>
    /// <para>
    /// Represents a static member which allows access to the current <see cref="IRepository{T}">repository</see>.
    /// </para>
    /// <para>
    /// The static members use element on <see cref="UnitOfWork"/>.
    /// </para>
    /// </summary>
    /// <typeparam name="T">The type of the entity in the <see cref="IRepository{T}">repository</see>.</typeparam>
    public static class Repository<T> where T : class
    {
        /// <summary>
        /// <para>
        /// Represents the current <see cref="IRepository{T}">repository</see> for the specified <see cref="T">entity</see>.
        /// </para>
        /// <para>
        /// Resolves <see cref="IRepository{T}">repository</see> using the <see cref="ServiceLocator.Current">service locator</see>.
        /// </para>
        /// <para>
        /// If no instance of the repository is found, a <see cref="NullReferenceException">NullReferenceException</see> will be thrown.
        /// </para>
        /// </summary>
        public static IRepository<T> Current
        {
            get
            {
                // The repository is resolved on every access and never cached. The keyless
                // TryGetInstance swallows any resolution error, so every failure surfaces as the
                // exception below.
                var repository = ServiceLocator.Current.TryGetInstance<IRepository<T>>();

                if (repository == null)
                    throw new NullReferenceException("Repository for type '{0}' could not be found.".FormatWith(typeof(T)));

                return repository;
            }
        }

        /// <summary>
        /// Gets the element on by its unique id.
        /// </summary>
        /// <param name="id">The unique id of the element.</param>
        /// <returns>An instance of <see cref="T">element type</see>.</returns>
        public static T Get(object id)
        {
            // The delegate defers resolution until a unit of work exists.
            Func<T> get = () => Current.Get(id);

            // When no unit of work is current, a read-only one is begun and disposed around the
            // single read. Otherwise the read joins the current unit of work.
            if (UnitOfWork.Current == null)
                return UnitOfWork.ReadOnly(get);

            return get();
        }

        /// <summary>
        /// Saves the specified incomming entity.
        /// </summary>
        /// <param name="entity">The incoming entity.</param>
        public static T Save(T entity)
        {
            Action save = () => Current.Save(entity);

            // When no unit of work is current, a committing one wraps the save. It is rolled back
            // and the exception rethrown on failure. Inside an existing unit of work, nothing is
            // committed here.
            if (UnitOfWork.Current == null)
                UnitOfWork.Commit(() => save());
            else
                save();

            // The same instance that was passed in is returned.
            return entity;
        }

        /// <summary>
        /// Deletes the specified incomming entity.
        /// </summary>
        /// <param name="entity">The incoming entity.</param>
        public static void Delete(T entity)
        {
            // The commit rule is the same as in Save.
            Action delete = () => Current.Delete(entity);

            if (UnitOfWork.Current == null)
                UnitOfWork.Commit(() => delete());
            else
                delete();
        }

        /// <summary>
        /// Deletes the element from the underlying store by the specified unique id.
        /// </summary>
        /// <param name="id">The unique id of the element.</param>
        public static void Delete(object id)
        {
            // The commit rule is the same as in Save.
            Action delete = () => Current.Delete(id);

            if (UnitOfWork.Current == null)
                UnitOfWork.Commit(() => delete());
            else
                delete();
        }

        /// <summary>
        /// Deletes all elements from the underlying store.
        /// </summary>
        public static void DeleteAll()
        {
            // The commit rule is the same as in Save.
            Action deleteAll = () => Current.DeleteAll();

            if (UnitOfWork.Current == null)
                UnitOfWork.Commit(() => deleteAll());
            else
                deleteAll();
        }

        /// <summary>
        /// Deletes all elements from the underlying store that match the specified predicate.
        /// </summary>
        /// <param name="predicate">A predicate delegate which will specify which elements delete.</param>
        public static void DeleteAll(Expression<Func<T, bool>> predicate)
        {
            // The predicate is passed to the repository unchanged.
            Action deleteAll = () => Current
                 .DeleteAll(predicate);

            if (UnitOfWork.Current == null)
                UnitOfWork.Commit(() => deleteAll());
            else
                deleteAll();
        }

        /// <summary>
        /// Gets a queryable collection of all elements in the repository.
        /// </summary>
        public static IQueryable<T> All
        {
            // No unit of work is begun for this query.
            get { return Current.All; }
        }
    }
}
