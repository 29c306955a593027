/*
 * Adapts one FileInfo to IFileInfo, forwarding each call to it and wrapping any FileInfo result so
 * that callers stay on the interface.
 */
namespace Caramel.IO
{
    using System.IO;

    public class WindowsFileInfo : IFileInfo
    {
        private FileInfo _fileInfo;

        public WindowsFileInfo(FileInfo fileInfo)
        {
            _fileInfo = fileInfo;
        }

        #region IFileInfo Members

        public IFileInfo CopyTo(string destFileName, bool overwrite)
        {
            return new WindowsFileInfo(_fileInfo.CopyTo(destFileName, overwrite));
        }

        public Stream Open(FileMode mode, FileAccess access, FileShare share)
        {
            return _fileInfo.Open(mode, access, share);
        }

        public IFileInfo Replace(string destinationFileName, string destinationBackupFileName, bool ignoreMetadataErrors)
        {
            // FileInfo.Replace returns the FileInfo of the destination file, so the result
            // describes the replaced file and not this source, which no longer exists afterwards.
            return new WindowsFileInfo(_fileInfo.Replace(destinationFileName, destinationBackupFileName, ignoreMetadataErrors));
        }

        #endregion
    }
}
