/*
 * Shorthand overloads for IDirectoryInfo that call Create and CreateSubdirectory with null as the
 * directory security argument.
 */
namespace Caramel.IO
{
    /// <summary>
    /// Defines simple extensions for DirectoryInfo
    /// </summary>
    public static class DirectoryInfoExtensions
    {
        public static void Create(this IDirectoryInfo directoryInfo)
        {
            directoryInfo.Create(null);
        }

        public static IDirectoryInfo CreateSubdirectory(this IDirectoryInfo directoryInfo, string path)
        {
            return directoryInfo.CreateSubdirectory(path, null);
        }
    }
}
