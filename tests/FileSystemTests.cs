/*
 * Exercises the FileSystem facade against the real disk, in a fresh temporary folder for each test
 * instance. The constructor creates the folder through FileSystem.Directory and Dispose deletes it
 * recursively, so each test starts empty and leaves nothing behind. The tests cover writing,
 * reading, opening and replacing files, creating, listing, moving and deleting directories, and
 * the directory and file info wrappers reached through GetParent.
 */
namespace Caramel.Tests
{
    using System;
    using System.IO;
    using System.Linq;
    using Caramel.IO;
    using Xunit;

    public class FileSystemTests : IDisposable
    {
        /// <summary>
        /// A new Guid in the name keeps the folders of separate test instances apart.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "caramel-" + Guid.NewGuid());

        public FileSystemTests()
        {
            FileSystem.Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// Builds a path under the test folder from any number of parts; for example, In("x", "y")
        /// gives the folder followed by x and then y.
        /// </summary>
        private string In(params string[] names)
        {
            return Path.Combine(new[] { _folder }.Concat(names).ToArray());
        }

        [Fact]
        public void FilesAreWrittenReadOpenedAndReplaced()
        {
            FileSystem.File.WriteAllText(In("a.txt"), "Zürich");
            FileSystem.File.WriteAllLines(In("b.txt"), new[] { "one", "two" });

            Assert.Equal("Zürich", FileSystem.File.ReadAllText(In("a.txt")));
            Assert.Equal(new[] { "one", "two" }, FileSystem.File.ReadAllLines(In("b.txt")));
            // The test expects a three-byte UTF-8 byte order mark at the start, so skipping four
            // bytes passes it and the Z and reaches the two UTF-8 bytes of ü.
            Assert.Equal(new byte[] { 0xC3, 0xBC }, File.ReadAllBytes(In("a.txt")).Skip(4).Take(2));
            Assert.Throws<FileNotFoundException>(() => FileSystem.File.ReadAllText(In("missing.txt")));

            using (var stream = FileSystem.File.OpenWrite(In("c.txt")))
                stream.WriteByte(1);
            // Append opens the file for writing only, so the stream cannot read, and the second
            // byte lands after the first, which gives a length of 2.
            using (var stream = FileSystem.File.Open(In("c.txt"), FileMode.Append))
            {
                Assert.False(stream.CanRead);
                stream.WriteByte(2);
            }
            using (var stream = FileSystem.File.Open(In("c.txt"), FileMode.Open, FileAccess.Read))
                Assert.Equal(2, stream.Length);
            using (var stream = FileSystem.File.OpenRead(In("c.txt")))
                Assert.Equal(1, stream.ReadByte());
            using (var reader = FileSystem.File.OpenText(In("b.txt")))
                Assert.Equal("one", reader.ReadLine());

            // After the replace, a.txt is gone, b.txt holds its text and b.bak holds the old lines
            // of b.txt.
            FileSystem.File.Replace(In("a.txt"), In("b.txt"), In("b.bak"));

            Assert.False(File.Exists(In("a.txt")));
            Assert.Equal("Zürich", File.ReadAllText(In("b.txt")));
            Assert.Equal(new[] { "one", "two" }, File.ReadAllLines(In("b.bak")));
        }

        [Fact]
        public void DirectoriesAreCreatedListedMovedAndDeleted()
        {
            var directory = FileSystem.Directory;
            directory.CreateDirectory(In("x", "y"));
            File.WriteAllText(In("x", "f1.txt"), "");
            File.WriteAllText(In("x", "y", "f2.txt"), "");

            Assert.True(directory.Exists(In("x", "y")));
            Assert.False(directory.Exists(In("z")));
            Assert.Equal(Environment.CurrentDirectory, directory.GetCurrentDirectory());
            // The recursive listing is expected to give x before x/y, so skipping one entry leaves
            // only the nested folder.
            Assert.Equal(new[] { In("x", "y") }, directory.GetDirectories(_folder, "*", SearchOption.AllDirectories).Skip(1));
            Assert.Equal(2, directory.GetFiles(In("x"), "*.txt", SearchOption.AllDirectories).Count());
            Assert.Equal(new[] { In("x", "f1.txt") }, directory.GetFiles(In("x"), "*", SearchOption.TopDirectoryOnly));
            Assert.Equal(Path.GetPathRoot(_folder), directory.GetDirectoryRoot(_folder));
            Assert.Single(directory.GetParent(In("x", "y")).GetDirectories("y", SearchOption.TopDirectoryOnly));
            // The parent of a root path is expected to be null rather than a wrapped object.
            Assert.Null(directory.GetParent(Path.GetPathRoot(_folder)));

            directory.Move(In("x"), In("z"));
            Assert.True(File.Exists(In("z", "y", "f2.txt")));

            // Deleting without the recursive flag fails because z still holds files.
            Assert.Throws<IOException>(() => directory.Delete(In("z")));
            directory.Delete(In("z"), true);
            Assert.False(directory.Exists(In("z")));
        }

        [Fact]
        public void DirectoryInfoCreatesListsMovesAndDeletes()
        {
            // GetParent of a path under new yields an info object for new, a folder that does not
            // exist until Create makes it.
            var info = FileSystem.Directory.GetParent(In("new", "child"));
            info.Create();
            var sub = info.CreateSubdirectory("sub");
            File.WriteAllText(In("new", "sub", "f.txt"), "");

            Assert.True(Directory.Exists(In("new", "sub")));
            Assert.Single(info.GetDirectories("*", SearchOption.AllDirectories));
            Assert.Single(info.GetFiles("*.txt", SearchOption.AllDirectories));
            Assert.Empty(info.GetFiles("*.txt", SearchOption.TopDirectoryOnly));
            Assert.Single(sub.Parent.GetDirectories("sub", SearchOption.TopDirectoryOnly));
            Assert.NotEmpty(sub.Root.GetDirectories("*", SearchOption.TopDirectoryOnly));
            Assert.Null(sub.Root.Parent);

            // After MoveTo the same sub object is expected to point at the moved folder, because
            // the deletes below act on it.
            sub.MoveTo(In("moved"));
            Assert.True(File.Exists(In("moved", "f.txt")));

            Assert.Throws<IOException>(() => sub.Delete(false));
            sub.Delete(true);
            Assert.False(Directory.Exists(In("moved")));
        }

        [Fact]
        public void FileInfoCopiesOpensAndReplaces()
        {
            File.WriteAllText(In("a.txt"), "a");
            File.WriteAllText(In("b.txt"), "b");
            var file = FileSystem.Directory.GetParent(In("a.txt")).GetFiles("a.txt", SearchOption.TopDirectoryOnly).Single();

            var copy = file.CopyTo(In("c.txt"));
            // Copying onto an existing file without overwrite throws; with overwrite set to true,
            // the later c content is replaced by a.
            Assert.Throws<IOException>(() => file.CopyTo(In("c.txt")));
            File.WriteAllText(In("c.txt"), "c");
            file.CopyTo(In("c.txt"), true);
            Assert.Equal("a", File.ReadAllText(In("c.txt")));

            using (var stream = copy.Open(FileMode.Append))
                stream.WriteByte((byte)'!');
            using (var stream = copy.Open(FileMode.Open, FileAccess.Read))
                Assert.Equal((int)'a', stream.ReadByte());

            // The replace moves the copy's a! into b.txt, keeps the old b in b.bak and removes
            // c.txt.
            copy.Replace(In("b.txt"), In("b.bak"));
            Assert.Equal("a!", File.ReadAllText(In("b.txt")));
            Assert.Equal("b", File.ReadAllText(In("b.bak")));
            Assert.False(File.Exists(In("c.txt")));
        }
    }
}
