namespace Caramel
{
    using System;
    using System.Linq;
    using System.Linq.Expressions;
    using Caramel.Linq;

    /// <summary>
    /// <para>
    /// Extensions methods for IRepository.
    /// </para>
    /// </summary>
    public static class RepositoryExtensions
    {
        /// <summary>
        /// Deletes the element from the underlying store by the specified unique id.
        /// </summary>
        /// <param name="id">The unique id of the element.</param>
        public static void Delete<T>(this IRepository<T> repository, object id)
            where T : class
        {
            // Two calls: the element is fetched by id, and whatever Get returns is passed to
            // Delete.
            repository.Delete(repository.Get(id));
        }

        /// <summary>
        /// Deletes all elements from the underlying store that match the specified predicate.
        /// </summary>
        /// <param name="predicate">A predicate delegate which will specify which elements delete.</param>
        public static void DeleteAll<T>(this IRepository<T> repository, Expression<Func<T, bool>> predicate) 
            where T : class
        {
            // All must be IQueryable for Where to take the expression, so the filter can run in
            // the store's query provider; Each then deletes every match eagerly, one call at a
            // time.
            repository
                .All
                .Where(predicate)
                .Each(e => repository.Delete(e));
        }
    }
}
