/*
 * An integer Sequence that callers can use to order entities.
 */
namespace Caramel.Entities
{
    public interface ISequencedEntity
    {
        int Sequence { get; set; }
    }
}
