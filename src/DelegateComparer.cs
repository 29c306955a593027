/*
 * Adapts a two-argument equality delegate to IEqualityComparer so it can drive hash-based
 * operators such as Distinct.
 */
namespace Caramel
{
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;

    /// <summary>
    /// Compares values with the specified comparer delegate.
    /// </summary>
    public class DelegateComparer<T> : IEqualityComparer<T>
    {
        #region Fields

        private Func<T, T, bool> _comparer;
        
        #endregion Fields

        #region Constructors

        public DelegateComparer(Func<T, T, bool> comparer)
        {
            _comparer = comparer;
        }

        #endregion Constructors

        #region Members of IEqualityComparer<T>

        public bool Equals(T x, T y)
        {
            return _comparer(x, y);
        }

        public int GetHashCode(T x)
        {
            // Every item gets the same hash, so hash-based callers put all items in one bucket and
            // the delegate decides every pair.
            return -1;
        }

        #endregion Members of IEqualityComparer<T>
    }
}
