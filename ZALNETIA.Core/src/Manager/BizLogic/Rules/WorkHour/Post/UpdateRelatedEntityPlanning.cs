/*
 * Post-save rule for work hours, single or bulk, that recomputes the planning figures of each
 * entity the hours are booked against. Hours are grouped by entity code and FKId, loaded in one
 * query and summed per group. The owning entity is fetched and updated through a dynamic manager
 * cached per entity code. The request context's EntityCode and FKId are set for each update and
 * then cleared.
 */
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.WorkHour.Post
{
    using Common = ZALNETIA.Common;

    public class UpdateRelatedEntityPlanning : IBizPostRule<Common.Domain.WorkHour>, IBizPostBulkRule<Common.Domain.WorkHour>
    {
        /// <summary>
        /// Holds one manager per entity code for the life of the rule instance, so repeated groups
        /// of the same kind reuse it.
        /// </summary>
        private readonly Dictionary<EntityCode, IDynamicManagerContract> _managersCache = new Dictionary<EntityCode, IDynamicManagerContract>();

        private readonly IDynamicManagerFactory _dynamicManagerFactory;
        private readonly ILorbevelRequestContext _requestContext;
        private readonly IWorkHourRepository _workHourRepository;

        public UpdateRelatedEntityPlanning(IDynamicManagerFactory dynamicManagerFactory, ILorbevelRequestContext requestContext, IWorkHourRepository workHourRepository)
        {
            _dynamicManagerFactory = dynamicManagerFactory;
            _requestContext = requestContext;
            _workHourRepository = workHourRepository;
        }

        public void Process(Common.Domain.WorkHour newEntity, Common.Domain.WorkHour oldEntity)
        {
            // Each side is wrapped in a one-item list, and null stays null so ProcessEntities can
            // tell which side was supplied.
            var newEntities = newEntity != null ? new List<Common.Domain.WorkHour>() { newEntity } : null;
            var oldEntities = oldEntity != null ? new List<Common.Domain.WorkHour>() { oldEntity } : null;

            ProcessEntities(newEntities, oldEntities);
        }

        public void Process(List<Common.Domain.WorkHour> newEntities, List<Common.Domain.WorkHour> oldEntities)
        {
            ProcessEntities(newEntities, oldEntities);
        }

        private void ProcessEntities(List<Common.Domain.WorkHour> newEntities, List<Common.Domain.WorkHour> oldEntities)
        {
            if (newEntities == null && oldEntities == null)
            {
                return;
            }

            // Keys come from the new list when it is non-null, otherwise from the old one.
            var hoursEntities = (newEntities?.Select(x => x.EntityCode) ?? oldEntities.Select(x => x.EntityCode)).Distinct().ToArray();
            var hoursFkIds = (newEntities?.Select(x => x.FKId) ?? oldEntities.Select(x => x.FKId)).Distinct().ToArray();

            // The query matches any listed code with any listed id, so it can return rows for
            // other pairs. The per-group Where below keeps only the exact pair.
            var workhours = _workHourRepository.GetCollection(x => hoursEntities.Contains(x.EntityCode) && hoursFkIds.Contains(x.FKId)).ToList();

            var groups = newEntities?.GroupBy(x => new { x.EntityCode, x.FKId }) ?? oldEntities.GroupBy(x => new { x.EntityCode, x.FKId });

            foreach (var group in groups)
            {
                var entityCode = group.Key.EntityCode;
                var entityId = group.Key.FKId;

                var manager = GetManager(entityCode);

                var entity = manager.Get(entityId);

                if (!(entity is Common.Domain.Interface.IHasPlanning planningData))
                {
                    continue;
                }

                // For example, bookings of 2.5 and 3 hours against the same item give ActHrs 5.5.
                var act = workhours.Where(x => x.EntityCode == entityCode && x.FKId == entityId).Sum(x => x.HrsWorked);

                planningData.ActHrs = act;

                // With no hours left, actuals are reset: the start becomes DateTime.MinValue and
                // percent complete becomes 0.
                if (planningData.ActHrs <= 0)
                {
                    planningData.ActHrs = 0;
                    planningData.ActStart = System.DateTime.MinValue;
                    planningData.PctComplete = 0;
                }

                // When only new entities were given, the group's last entry supplies the remaining
                // hours and the percent complete, truncated to int. Otherwise remaining hours are
                // recalculated from actual hours, estimated hours and percent complete.
                if (newEntities != null && oldEntities == null)
                {
                    var estRemainingHours = group.Last().RemainingHours;
                    var pctComplete = group.Last().PctComplete;

                    planningData.EstHrsRemaining = estRemainingHours;
                    planningData.PctComplete = (int)pctComplete;
                }
                else
                {
                    planningData.EstHrsRemaining = PlanningValuesHelper.CalcEstHrsRemainingByPctComplete(planningData.ActHrs, planningData.EstHrs, planningData.PctComplete);
                }

                // Update runs with the context pointing at the entity being changed. The context
                // is reset afterwards so later code in the request does not see these values.
                _requestContext.EntityCode = entityCode.ToEntityCode();
                _requestContext.FKId = entityId;

                manager.Update(planningData);

                _requestContext.EntityCode = EntityCode.Unknown;
                _requestContext.FKId = null;
            }
        }

        /// <summary>
        /// Creates the manager for an entity code on first use and returns the cached one
        /// afterwards.
        /// </summary>
        private IDynamicManagerContract GetManager(string entityCodeString)
        {
            var entityCode = entityCodeString.ToEntityCode();

            if (_managersCache.ContainsKey(entityCode))
            {
                return _managersCache[entityCode];
            }

            var manager = _dynamicManagerFactory.Create(entityCode);

            _managersCache.Add(entityCode,manager);

            return manager;
        }
    }
}
