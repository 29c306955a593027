using System.Collections.Generic;
using System.IO;
using System.Security.AccessControl;

namespace Caramel.IO {
   /// <summary>
   /// This interface is a wrap of the System.IO.Directory static class. 
   /// It's purpose is to allow access over a Directory in a testable fashion.
   /// </summary>
   public interface IDirectory {
      /// <summary>
      /// The only creation method, and it always requires a DirectorySecurity.
      /// </summary>
      IDirectoryInfo CreateDirectory(string path, DirectorySecurity directorySecurity);

      void Delete(string path, bool recursive);

      bool Exists(string path);

      string GetCurrentDirectory();

      /// <summary>
      /// Returns path strings, unlike IDirectoryInfo.GetDirectories, which yields wrappers.
      /// </summary>
      IEnumerable<string> GetDirectories(string path, string searchPattern, SearchOption searchOption);

      string GetDirectoryRoot(string path);

      IEnumerable<string> GetFiles(string path, string searchPattern, SearchOption searchOption);

      /// <summary>
      /// Returns the wrapper type so navigation stays mockable.
      /// </summary>
      IDirectoryInfo GetParent(string path);

      void Move(string sourceDirName, string destDirName);
   }
}
