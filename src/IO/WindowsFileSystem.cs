/*
 * Supplies the Windows-backed IFileSystem that FileSystem.GetCurrent falls back to; it builds one
 * file and one directory accessor at construction and hands out those same instances on every
 * access.
 */
using System.IO;
using System.Security.AccessControl;

namespace Caramel.IO
{
    public class WindowsFileSystem : IFileSystem
    {
        #region Fields

        private IFile _file;

        private IDirectory _directory;

        #endregion Fields

        #region Constructors

        public WindowsFileSystem()
        {
            _file = new WindowsFile();
            _directory = new WindowsDirectory();
        }

        #endregion Constructors

        #region Members of IFileSystem

        public IFile File
        {
            get { return _file; }
        }

        public IDirectory Directory
        {
            get { return _directory; }
        }

        #endregion Members of IFileSystem
    }
};
