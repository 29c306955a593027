/*
 * Shorter overloads over IFileInfo: copying and replacing pass false as the final flag, and
 * opening picks default access the same way as the IFile overloads.
 */
namespace Caramel.IO
{
    using System.IO;

    /// <summary>
    /// Defines simple extensions for FileInfo.
    /// </summary>
    public static class FileInfoExtensions
    {
        public static IFileInfo CopyTo(this IFileInfo fileInfo, string destFileName)
        {
            return fileInfo.CopyTo(destFileName, false);
        }

        public static Stream Open(this IFileInfo fileInfo, FileMode mode)
        {
            // Append gets write-only access and any other mode read-write; both then open with
            // FileShare.None.
            return Open(fileInfo, mode, mode == FileMode.Append ? FileAccess.Write : FileAccess.ReadWrite);
        }

        public static Stream Open(this IFileInfo fileInfo, FileMode mode, FileAccess access)
        {
            return fileInfo.Open(mode, access, FileShare.None);
        }

        public static IFileInfo Replace(this IFileInfo fileInfo, string destinationFileName, string destinationBackupFileName)
        {
            return fileInfo.Replace(destinationFileName, destinationBackupFileName, false);
        }
    }
}
