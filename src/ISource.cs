/*
 * Declares a holder with a readable and writable value of T.
 */
namespace Caramel {
   public interface ISource<T> {
      T Value { get; set; }
   }
}
