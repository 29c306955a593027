namespace Caramel.IO {
   /// <summary>
   /// This interface exposes common programming patterns when working with a file
   /// system. This interface allows the framework to easily test applications that 
   /// depend on a file system.
   /// </summary>
   public interface IFileSystem {
      /// <summary>
      /// The File property aggregates all methods dealing with files for a
      /// given file system. This includes working with information about
      /// a file, adding, moving, and deleting files, and reading and writing
      /// to, and from, files.
      /// </summary>
      IFile File { get; }

      /// <summary>
      /// The Directory property aggregates all methods dealing within the Directory
      /// structures for a given file system. This includes navigating directory
      /// structures, adding, moving, and deleting directory and sub directories.
      /// </summary>
      IDirectory Directory { get; }
   }
}
