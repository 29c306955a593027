/*
 * Creation audit data: when the record was created and who created it.
 */
using System;

namespace Caramel.Entities
{
    public interface IImmutable
    {
        DateTime? Created { get; set; }

        string CreatedBy { get; set; }
    }
}
