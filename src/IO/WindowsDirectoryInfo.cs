/*
 * Adapts System.IO.DirectoryInfo to IDirectoryInfo by forwarding each call to the wrapped instance
 * and wrapping any directory or file it returns, so callers only see the abstractions.
 */
namespace Caramel.IO
{
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Security.AccessControl;

    public class WindowsDirectoryInfo : IDirectoryInfo
    {
        private DirectoryInfo _directoryInfo;

        public WindowsDirectoryInfo(DirectoryInfo directoryInfo)
        {
            _directoryInfo = directoryInfo;
        }

        #region IDirectoryInfo Members

        public void Create(DirectorySecurity directorySecurity)
        {
            _directoryInfo.Create(directorySecurity);
        }

        public IDirectoryInfo CreateSubdirectory(string path, DirectorySecurity directorySecurity)
        {
            // The created subdirectory is returned wrapped, ready for further calls through the
            // abstraction.
            return new WindowsDirectoryInfo(_directoryInfo.CreateSubdirectory(path, directorySecurity));
        }

        public void Delete(bool recursive)
        {
            _directoryInfo.Delete(recursive);
        }

        public IEnumerable<IDirectoryInfo> GetDirectories(string searchPattern, SearchOption searchOption)
        {
            // The search runs now and returns an array; the wrapping Select is lazy, so new
            // wrappers are made for the elements on every enumeration.
            return _directoryInfo.GetDirectories(searchPattern, searchOption).Select(d => new WindowsDirectoryInfo(d));
        }

        public IEnumerable<IFileInfo> GetFiles(string searchPattern, SearchOption searchOption)
        {
            return _directoryInfo.GetFiles(searchPattern, searchOption).Select(f => new WindowsFileInfo(f));
        }

        public void MoveTo(string destDirName)
        {
            _directoryInfo.MoveTo(destDirName);
        }

        public IDirectoryInfo Parent
        {
            get
            {
                var parent = _directoryInfo.Parent;
                // A root directory has no parent, and that null is passed through rather than
                // wrapped.
                return parent == null ? null : new WindowsDirectoryInfo(parent);
            }
        }

        public IDirectoryInfo Root
        {
            // A new wrapper is built on each access.
            get { return new WindowsDirectoryInfo(_directoryInfo.Root); }
        }

        #endregion
    }
}
