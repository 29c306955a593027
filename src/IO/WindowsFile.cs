/*
 * Implements IFile as a thin pass-through to the static System.IO.File methods, with the encoding
 * always supplied by the caller. It keeps no state, so one instance can be shared.
 */
namespace Caramel.IO
{
    using System.IO;
    using System.Text;

    public class WindowsFile : IFile
    {
        #region IFile Members

        public Stream Open(string path, FileMode mode, FileAccess access, FileShare share)
        {
            return File.Open(path, mode, access, share);
        }

        public string[] ReadAllLines(string path, Encoding encoding)
        {
            return File.ReadAllLines(path, encoding);
        }

        public string ReadAllText(string path, Encoding encoding)
        {
            return File.ReadAllText(path, encoding);
        }

        public void Replace(string sourceFileName, string destinationFileName, string destinationBackupFileName, bool ignoreMetadataErrors)
        {
            // File.Replace moves the source file's contents into the destination, removes the
            // source, and keeps the old destination under the backup name when one is given.
            File.Replace(sourceFileName, destinationFileName, destinationBackupFileName, ignoreMetadataErrors);
        }

        public void WriteAllLines(string path, string[] contents, Encoding encoding)
        {
            File.WriteAllLines(path, contents, encoding);
        }

        public void WriteAllText(string path, string contents, Encoding encoding)
        {
            File.WriteAllText(path, contents, encoding);
        }

        #endregion
    }
}
