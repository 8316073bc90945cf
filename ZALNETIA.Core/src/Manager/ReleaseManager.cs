/*
 * Builds SQL subquery text that selects the FKId of items of type T linked to releases in a
 * project. GetFilterByReleases picks the case from releaseId. GetChildIds collects every
 * descendant release by querying ParentId one tree level at a time. GetTraceabilityLinksFilter
 * writes the final SELECT against View_LinkedItems.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Manager;

namespace ZALNETIA.Core.Manager
{
    public class ReleaseManager : ManagerDecoratorBase<Release, int>, IReleaseManager
    {

        public ReleaseManager(IManagerContract<Release, int> baseManager)
            : base(baseManager)
        {
        }
        
        protected override Expression<System.Func<Release, bool>> Filter
        {
            get
            {
                return null;
            }
        }

        public string GetFilterByReleases<T>(int releaseId, string releaseType, int userId, int projId, int deptId) where T: IIdentifiableEntity<int>, IEntity
        {
            // An id of 0 yields an empty string, and -1 selects items linked to any release in the
            // project regardless of which one.
            if (releaseId == 0)
                return string.Empty;

            if (releaseId == -1)
                return GetTraceabilityLinksFilter<T>("Releases", projId, true, null, "");

            List<int?> allChildIds = new List<int?>();

            // Example: release 5 with children 7 and 8, where 7 has child 9, gives [7, 8, 9]; 5 is
            // then appended to get [7, 8, 9, 5].
            GetChildIds(new List<int?> { releaseId }, ref allChildIds);

            allChildIds.Add(releaseId);

            return GetTraceabilityLinksFilter<T>("Releases", projId, false, allChildIds, releaseType);
        }

        /// <summary>
        /// Results accumulate in allChildIds, one query per tree level. The returned list comes
        /// from the deepest call, which is empty once recursion stops.
        /// </summary>
        public List<int?> GetChildIds(List<int?> parentIds, ref List<int?> allChildIds)
        {
            // ReSharper disable once CoVariantArrayConversion
            // arrIds is used for query so there is no way it can be changed
            int?[] arrIds = parentIds.ToArray();
            var childIds = GetCollection(x => arrIds.Contains(x.ParentId)).Select(release => (int?)release.Id).ToList();
            if (childIds.Any())
            {
                allChildIds.AddRange(childIds);
                childIds = GetChildIds(childIds, ref allChildIds);
            }
            return childIds;
        }

       
        private string GetTraceabilityLinksFilter<T>(string linkedEntityCode, int projId, bool loadWithoutLinks = false, IEnumerable<int?> linkedFkIds = null, string traceabilityLinkType = "") where T : IIdentifiableEntity<int>, IEntity
        {
            var entityCode = EntityExtension.GetEntityCode<T>().ToString();

            if (string.IsNullOrWhiteSpace(linkedEntityCode))
                return string.Empty;

            if (loadWithoutLinks)
                return $@"SELECT FKId FROM View_LinkedItems WHERE EntityCode = '{entityCode}' AND LinkedEntityCode = '{linkedEntityCode}' AND ProjId = {projId}";

            var linkTypeFilter = string.Empty;
            if (!string.IsNullOrWhiteSpace(traceabilityLinkType))
            {
                // The literal "IS NULL" selects rows without a link type; any other value is
                // matched with its single quotes doubled.
                linkTypeFilter = traceabilityLinkType == "IS NULL"
                    ? " AND LinkType is NULL"
                    : $@"AND LinkType = '{traceabilityLinkType.Replace("'", "''")}'";
            }
            // Null ids are dropped. A null list becomes "-1", while an empty or all-null list
            // produces an empty string and so an empty result below.
            string linkedFkIdsField = linkedFkIds == null ? "-1" : string.Join(", ", linkedFkIds.Where(i => i != null));

            if (linkedFkIdsField.Length == 0) return string.Empty;

            return
                $@"SELECT FKId FROM View_LinkedItems WHERE EntityCode = '{entityCode}' AND LinkedEntityCode = '{linkedEntityCode}' AND LinkedFKId IN ({linkedFkIdsField}) AND ProjId = {projId} {linkTypeFilter}";
        }
    }
}
