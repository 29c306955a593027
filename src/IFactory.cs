/*
 * Declares a contract for producing new instances of T on demand.
 */
namespace Caramel {
   public interface IFactory<T> {
      T Create();
   }
}
