/*
 * Declares key-value storage indexed by arbitrary object keys, with wholesale clearing.
 */
namespace Caramel {
   public interface ILocalStorage {
      object this[object key] { get; set; }

      void Clear();
   }
}
