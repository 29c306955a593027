/*
 * Shorter overloads over IFile that supply default access, sharing, encoding and a false final
 * argument to Replace. Text reads and writes default to UTF-8.
 */
namespace Caramel.IO
{
    using System.IO;
    using System.Text;

    /// <summary>
    /// Defines simple extensions for File.
    /// </summary>
    public static class FileExtensions
    {
        public static Stream Open(this IFile file, string path, FileMode mode)
        {
            // Append is paired with write-only access, as System.IO FileStream rejects Append with
            // read access; every other mode gets read-write. Sharing is None, so the file is held
            // exclusively while open.
            return file.Open(path, mode, mode == FileMode.Append ? FileAccess.Write : FileAccess.ReadWrite, FileShare.None);
        }

        public static Stream Open(this IFile file, string path, FileMode mode, FileAccess access)
        {
            return file.Open(path, mode, access, FileShare.None);
        }

        public static Stream OpenRead(this IFile file, string path)
        {
            // Read-only access with FileShare.Read lets other readers open the same file at the
            // same time.
            return file.Open(path, FileMode.Open, FileAccess.Read, FileShare.Read);
        }

        public static StreamReader OpenText(this IFile file, string path)
        {
            // The reader owns the stream, so disposing the reader also closes the file.
            return new StreamReader(file.Open(path, FileMode.Open, FileAccess.Read, FileShare.Read));
        }

        public static Stream OpenWrite(this IFile file, string path)
        {
            // OpenOrCreate does not truncate, so writing shorter content leaves the old tail of
            // the file in place.
            return file.Open(path, FileMode.OpenOrCreate, FileAccess.Write, FileShare.None);
        }

        public static string[] ReadAllLines(this IFile file, string path)
        {
            return file.ReadAllLines(path, Encoding.UTF8);
        }

        public static string ReadAllText(this IFile file, string path)
        {
            return file.ReadAllText(path, Encoding.UTF8);
        }

        public static void Replace(this IFile file, string sourceFileName, string destinationFileName, string destinationBackupFileName)
        {
            file.Replace(sourceFileName, destinationFileName, destinationBackupFileName, false);
        }

        public static void WriteAllLines(this IFile file, string path, string[] contents)
        {
            file.WriteAllLines(path, contents, Encoding.UTF8);
        }

        public static void WriteAllText(this IFile file, string path, string contents)
        {
            file.WriteAllText(path, contents, Encoding.UTF8);
        }
    }
}
