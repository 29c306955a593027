/*
 * Shorthand overloads for IDirectory: creation passes null as the second argument and deletion
 * passes false as the flag argument.
 */
namespace Caramel.IO
{
    /// <summary>
    /// Defines simple extensions for Directory
    /// </summary>
    public static class DirectoryExtensions
    {
        public static IDirectoryInfo CreateDirectory(this IDirectory directory, string path)
        {
            return directory.CreateDirectory(path, null);
        }

        public static void Delete(this IDirectory directory, string path)
        {
            directory.Delete(path, false);
        }
    }
}
