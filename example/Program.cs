/*
 * Wires an in-memory repository and unit-of-work factory into a dictionary-backed service locator,
 * installs that locator, and only then uses the static Repository and FileSystem helpers. Names go
 * to the repository first, then to a file that is read back.
 */
namespace Caramel.Example
{
    using System;
    using System.IO;
    using System.Linq;
    using Caramel.Entities;
    using Caramel.IO;
    using CommonServiceLocator;

    /// <summary>
    /// Saves the countries named on the command line, lists the active ones,
    /// then writes their names to a file in the given folder and reads them back.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // A folder and at least one name are required, so a single argument exits with 1.
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: mono Example.exe FOLDER NAME...");
                return 1;
            }

            var locator = new DictionaryServiceLocator();
            locator.Register<IRepository<Country<int>>>(new InMemoryRepository<Country<int>>());
            locator.Register<IUnitOfWorkFactory>(new InMemoryUnitOfWorkFactory());
            // The provider returns this same locator instance, so its registrations are what later
            // lookups see.
            ServiceLocator.SetLocatorProvider(() => locator);

            // With the arguments "out Fr De", the folder is "out" and the names are Fr and De.
            var names = args.Skip(1).ToArray();
            foreach (var name in names)
                Repository<Country<int>>.Save(new Country<int> { Name = name });

            Console.WriteLine("Active countries:");
            foreach (var country in Repository<Country<int>>.All.WhereIsActive<Country<int>>())
                Console.WriteLine("  " + country);

            var path = Path.Combine(args[0], "countries.txt");
            // The folder is created before writing so that the file has somewhere to go.
            FileSystem.Directory.CreateDirectory(args[0]);
            FileSystem.File.WriteAllLines(path, names);

            Console.WriteLine("Read back from " + path + ":");
            foreach (var line in FileSystem.File.ReadAllLines(path))
                Console.WriteLine("  " + line);

            return 0;
        }
    }
}
