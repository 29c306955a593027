/*
 * Update audit data: when and by whom, plus an integer Version.
 */
using System;

namespace Caramel.Entities
{
    public interface IMutable
    {
        DateTime? Updated { get; set; }

        string UpdatedBy { get; set; }

        int Version { get; set; }
    }
}
