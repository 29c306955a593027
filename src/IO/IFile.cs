using System.IO;
using System.Text;

namespace Caramel.IO {
   /// <summary>
   /// This interface is a wrap of the System.IO.File static class.
   /// It's purpose is to allow access over a File in a testable fashion.
   /// </summary>
   public interface IFile {
      /// <summary>
      /// Forwards the call to File.Open. Each member has the same parameters as its System.IO.File
      /// counterpart.
      /// </summary>
      Stream Open(string path, FileMode mode, FileAccess access, FileShare share);

      string[] ReadAllLines(string path, Encoding encoding);

      string ReadAllText(string path, Encoding encoding);

      /// <summary>
      /// A null backup name means no backup copy is kept.
      /// </summary>
      void Replace(string sourceFileName, string destinationFileName, string destinationBackupFileName, bool ignoreMetadataErrors);

      void WriteAllLines(string path, string[] contents, Encoding encoding);

      void WriteAllText(string path, string contents, Encoding encoding);
   }
}
