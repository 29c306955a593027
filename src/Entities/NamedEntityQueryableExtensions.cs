/*
 * LINQ filters over named entities, one keeping exact Name matches and one keeping active ones. T
 * appears in no parameter, so callers must name it explicitly.
 */
using System.Linq;
using System.Linq.Expressions;

namespace Caramel.Entities
{
    public static class NamedEntityQueryableExtensions
    {
        public static IQueryable<INamedEntity> WhereNameIs<T>(this IQueryable<INamedEntity> queryable, string name)
        {
            return queryable.Where(e => e.Name == name);
        }

        public static IQueryable<INamedEntity> WhereIsActive<T>(this IQueryable<INamedEntity> queryable)
        {
            return queryable.Where(e => e.IsActive);
        }

    }
}
