/*
 * Declares a wrapper contract exposing a settable wrapped object of type T.
 */
namespace Caramel {
   public interface IDecorator<T> {
      T Target { get; set; }
   }
}
