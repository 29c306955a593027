/*
 * Declares creation of named units of work, writable or read-only.
 */
namespace Caramel {
   public interface IUnitOfWorkFactory {
      IUnitOfWork Create(string name);

      IUnitOfWork CreateReadOnly(string name);
   }
}
