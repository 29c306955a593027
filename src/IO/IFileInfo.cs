using System.IO;

namespace Caramel.IO {
   /// <summary>
   /// This interface is a wrap of the FileInfo class.
   /// </summary>
   public interface IFileInfo {
      /// <summary>
      /// Returns a wrapper for the new copy, not for the source.
      /// </summary>
      IFileInfo CopyTo(string destFileName, bool overwrite);

      Stream Open(FileMode mode, FileAccess access, FileShare share);

      /// <summary>
      /// Returns a wrapper for the destination file.
      /// </summary>
      IFileInfo Replace(string destinationFileName, string destinationBackupFileName, bool ignoreMetadataErrors);
   }
}
