/*
 * Two interfaces give an optional date range, one with DateTime bounds and one with DateTimeOffset
 * bounds.
 */
using System;

namespace ralbeRio.Service.Entity.Common.Interfaces
{
    public interface IPeriodDto
    {
        DateTime? DateFrom { get; set; }
        DateTime? DateTo { get; set; }
    }
    
    public interface IPeriodOffsetDto
    {
        DateTimeOffset? DateFrom { get; set; }
        DateTimeOffset? DateTo { get; set; }
    }
}
