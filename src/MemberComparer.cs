/*
 * Treats two objects as equal when a selected member or projection of them is equal, using the
 * default comparer of the projected type.
 */
namespace Caramel
{
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;

    /// <summary>
    /// A higher-order equality comparer that uses Func and LambdaExpressions to compare entities.
    /// </summary>
    public class MemberComparer<T, TProperty> : IEqualityComparer<T>
    {
        #region Fields

        private Func<T, TProperty> _selector;

        #endregion Fields

        #region Constructors

        public MemberComparer(Func<T, TProperty> selector)
        {
            _selector = selector;
        }

        #endregion Constructors

        #region Members of IEqualityComparer<T>

        public bool Equals(T x, T y)
        {
            return EqualityComparer<TProperty>.Default.Equals(_selector(x), _selector(y));
        }

        public int GetHashCode(T x)
        {
            // Hashing the same projection keeps hashes consistent with Equals: two objects with Id
            // 5 compare equal and also hash alike.
            return EqualityComparer<TProperty>.Default.GetHashCode(_selector(x));
        }

        #endregion Members of IEqualityComparer<T>
    }
}
