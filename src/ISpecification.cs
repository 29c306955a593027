/*
 * Declares a rule on T as an expression and direct check.
 */
using System;
using System.Linq.Expressions;

namespace Caramel {
   public interface ISpecification<T> {
      Expression<Func<T,bool>> Predicate { get; }

      bool IsSatifiedBy(T value);
   }
}
