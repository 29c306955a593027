/*
 * Filters sequenced entities by exact Name through a cast to INamedEntity, then sorts them in
 * ascending Sequence order.
 */
using System.Linq;
using System.Linq.Expressions;

namespace Caramel.Entities
{
    public static class SequencedEntityQueryableExtensions
    {
        public static IQueryable<ISequencedEntity> WhereNameIs<T>(this IQueryable<ISequencedEntity> queryable, string name)
        {
            return queryable.Where(e => ((INamedEntity)e).Name == name).OrderBy(e => e.Sequence);
        }
    }
}
