/*
 * Carries the sorting as an ordered list of strings.
 */
using System.Collections.Generic;

namespace ralbeRio.Service.Entity.Common.Interfaces
{
    public interface ISortingDto
    {
        List<string> Sorting { get; set; }
    }
}
