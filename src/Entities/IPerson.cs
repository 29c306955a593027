/*
 * The parts of a personal name, from prefix to suffix, as separate strings.
 */
namespace Caramel.Entities
{
    public interface IPerson
    {
        string FirstName { get; set; }

        string LastName { get; set; }

        string MiddleName { get; set; }

        string Prefix { get; set; }

        string Suffix { get; set; }
    }
}
