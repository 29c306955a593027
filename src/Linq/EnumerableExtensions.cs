/*
 * Fluent helpers over sequences: side-effect iteration, negated Any, and Distinct overloads that
 * build comparers from delegates.
 */
namespace Caramel.Linq
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Extends the <see cref="IEnumerable{T}">IEnumerable</see> remaining with the fluent idiom.
    /// </summary>
    public static class EnumerableExtensions
    {
        /// <summary>
        /// Runs action eagerly over every item and returns the same sequence; a null sequence is
        /// skipped and returned as null.
        /// </summary>
        public static IEnumerable<T> Each<T>( this IEnumerable<T> items, Action<T> action)
        {
            if (items != null)
                foreach (var item in items)
                    action(item);

            return items;
        }

        public static bool None<T>(this IEnumerable<T> items)
        {
            return !items.Any();
        }

        public static bool None<T>(this IEnumerable<T> items, Func<T, bool> predicate)
        {
            return !items.Any(predicate);
        }

        public static IEnumerable<T> Distinct<T, TProperty>(this IEnumerable<T> items, Func<T, TProperty> selector)
        {
            // Keeps the first item for each distinct key, e.g. people with ages 30, 40, 30 yield
            // only the first two.
            return items.Distinct(new MemberComparer<T, TProperty>(selector));
        }

        public static IEnumerable<T> Distinct<T>(this IEnumerable<T> items, Func<T, T, bool> comparer)
        {
            // DelegateComparer hashes every item alike, so each item is checked against every kept
            // item.
            return items.Distinct(new DelegateComparer<T>(comparer));
        }
    }
}
