/*
 * Planning figures: estimated hours, start, finish and remaining hours, an integer percent
 * complete, and actual hours, start and finish, with all dates non-nullable.
 */
using System;

namespace ZALNETIA.Common.Domain.Interface
{
    public interface IHasPlanning
    {
        decimal EstHrs { get; set; }
        DateTime EstStart { get; set; }
        DateTime EstFinish { get; set; }
        decimal EstHrsRemaining { get; set; }
        int PctComplete { get; set; }
        decimal ActHrs { get; set; }
        DateTime ActStart { get; set; }
        DateTime ActFinish { get; set; }
    }
}
