namespace Caramel.IO
{
    using System;
    using CommonServiceLocator;

    /// <summary>
    /// Ambient property for the current FileSystem
    /// </summary>
    public static class FileSystem
    {
        /// <summary>
        /// Ambient delegate for resolving the current file system.
        /// </summary>
        public static Func<IFileSystem> GetCurrent = () =>
        {
            try {
                // Any exception here falls back, including one from resolving the locator itself.
                return ServiceLocator.Current.GetInstance<IFileSystem>();
            } catch {
                // Each fallback call creates a new instance.
                return new WindowsFileSystem();
            }
        };

        /// <summary>
        /// Gets the file access of the current file system.
        /// </summary>
        public static IFile File
        {
            // The file system is resolved again on every access.
            get { return GetCurrent().File; }
        }

        /// <summary>
        /// Gets the directory access of the current file system.
        /// </summary>
        public static IDirectory Directory
        {
            get { return GetCurrent().Directory; }
        }
    }
}
