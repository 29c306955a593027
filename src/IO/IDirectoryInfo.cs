/*
 * Describes a directory whose parent, root, subdirectories and listed files come back as further
 * abstractions, so callers can walk a tree without concrete file system types.
 */
using System.Collections.Generic;
using System.Security.AccessControl;
using System.IO;

namespace Caramel.IO {
   /// <summary>
   /// This interface is a wrap of the DirectoryInfo class.
   /// </summary>
   public interface IDirectoryInfo {
      #region Properties

      IDirectoryInfo Parent { get; }

      IDirectoryInfo Root { get; }

      #endregion Properties

      #region Methods
      
      void Create(DirectorySecurity directorySecurity);

      IDirectoryInfo CreateSubdirectory(string path, DirectorySecurity directorySecurity);

      void Delete(bool recursive);

      /// <summary>
      /// Listings are returned as IEnumerable, with the System.IO SearchOption choosing between
      /// top-level and recursive search.
      /// </summary>
      IEnumerable<IDirectoryInfo> GetDirectories(string searchPattern, SearchOption searchOption);

      IEnumerable<IFileInfo> GetFiles(string searchPattern, SearchOption searchOption);

      void MoveTo(string destDirName);

      #endregion Methods
   }
}
