/*
 * Implements IDirectory by passing each call straight to the static System.IO.Directory methods,
 * so callers can work against the interface and use another implementation in tests. Any call that
 * yields a DirectoryInfo returns it wrapped in WindowsDirectoryInfo.
 */
namespace Caramel.IO
{
    using System.Collections.Generic;
    using System.IO;
    using System.Security.AccessControl;

    public class WindowsDirectory : IDirectory
    {
        #region IDirectory Members

        public IDirectoryInfo CreateDirectory(string path, DirectorySecurity directorySecurity)
        {
            // Directory.CreateDirectory returns the DirectoryInfo of the created or already
            // existing folder, and wrapping it keeps the caller on IDirectoryInfo.
            return new WindowsDirectoryInfo(Directory.CreateDirectory(path, directorySecurity));
        }

        public void Delete(string path, bool recursive)
        {
            Directory.Delete(path, recursive);
        }

        public bool Exists(string path)
        {
            return Directory.Exists(path);
        }

        public string GetCurrentDirectory()
        {
            return Directory.GetCurrentDirectory();
        }

        public IEnumerable<string> GetDirectories(string path, string searchPattern, SearchOption searchOption)
        {
            return Directory.GetDirectories(path, searchPattern, searchOption);
        }

        public string GetDirectoryRoot(string path)
        {
            return Directory.GetDirectoryRoot(path);
        }

        public IEnumerable<string> GetFiles(string path, string searchPattern, SearchOption searchOption)
        {
            return Directory.GetFiles(path, searchPattern, searchOption);
        }

        public IDirectoryInfo GetParent(string path)
        {
            var parent = Directory.GetParent(path);
            // Directory.GetParent gives null for a root path, and that null is passed on rather
            // than wrapped, which the tests rely on.
            return parent == null ? null : new WindowsDirectoryInfo(parent);
        }

        public void Move(string sourceDirName, string destDirName)
        {
            Directory.Move(sourceDirName, destDirName);
        }

        #endregion
    }
}
