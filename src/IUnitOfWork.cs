/*
 * Declares a disposable named transaction scope ending in commit or rollback, with entity
 * eviction.
 */
using System;

namespace Caramel {
   public interface IUnitOfWork : IDisposable {
      Guid ID { get; }

      string Name { get; }

      bool WasCommitted { get; }

      bool WasRolledBack { get; }

      void Commit();

      void Rollback();

      void Evict(object entity);
   }
}
