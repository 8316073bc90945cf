/*
 * Queries active work-hour records for one entity code inside an inclusive date range, optionally
 * narrowed to one user, either as a paged and sorted set or as a total count.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;

namespace ZALNETIA.Core.Manager
{
    public class WorkHourManager : ManagerDecoratorBase<WorkHour, int>, IWorkHourManager
    {
        public WorkHourManager(IManagerContract<WorkHour, Int32> baseManager) : base(baseManager)
        {
        }

        /// <summary>
        /// No extra filter is added to the base manager's queries.
        /// </summary>
        protected override Expression<Func<WorkHour, Boolean>> Filter => null;
        
        public IEnumerable<WorkHour> GetWorkHours(EntityCode entityCode, int userId, 
            DateTime startDate, DateTime endDate, IPagingParams paging, IEnumerable<ISortingParams<WorkHour>> sorting)
        {
            // The entity code is matched by its enum name, and a userId of zero or less drops the
            // user condition, so a userId of 0 returns the hours of every user.
            return GetCollection(x => x.EntityCode == entityCode.ToString() && 
                                      (userId <= 0 || x.UserId == userId) && 
                                      x.DateWorked >= startDate &&
                                      x.DateWorked <= endDate && 
                                      x.IsActive, paging, sorting);
        }

        public int GetTotalCount(EntityCode entityCode, int userId, DateTime startDate, DateTime endDate)
        {
            // Uses the same predicate as GetWorkHours without paging, so the count covers the full
            // result set that the pages come from.
            return Count(x => x.EntityCode == entityCode.ToString() && 
                              (userId <= 0 || x.UserId == userId) &&
                              x.DateWorked >= startDate &&
                              x.DateWorked <= endDate && 
                              x.IsActive);
        }
    }
}
