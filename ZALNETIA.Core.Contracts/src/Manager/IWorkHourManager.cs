/*
 * Pages and sorts WorkHour records for one entity code, user and date range; GetTotalCount takes
 * the same filters without paging or sorting, so a page and its total can be fetched with matching
 * arguments.
 */
using System;
using System.Collections.Generic;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    public interface IWorkHourManager : IManagerContract<WorkHour, int>
    {
        IEnumerable<WorkHour> GetWorkHours(EntityCode entityCode, int userId, DateTime startDate, DateTime endDate, IPagingParams paging, IEnumerable<ISortingParams<WorkHour>> sorting);
        int GetTotalCount(EntityCode entityCode, int userId, DateTime startDate, DateTime endDate);
    }
}
