/*
 * Report data provider for releases under the fixed form name "Releases". It hides the base
 * GetData with a direct lookup of one release id within the given projects, and reads the
 * rich-text preference through the preference manager. Because the class lists both interfaces
 * again, calls made through those interfaces reach these hiding members.
 */
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using ReportEngine.Data.Contracts;
using System.Collections.Generic;
using System.Linq;

using ZALNETIA.Core.Contracts.Manager.Helpers;

namespace ReportEngine.Data
{
    public class ReleaseAdHocDataProvider : EntityDataProvider<Release, int>, IEntityDataProvider<Release, int>, IEntityDataProvider
    {
        private readonly IReleaseManager _releaseManager;
        private readonly IPreferenceManager _preferenceManager;

        public ReleaseAdHocDataProvider(IMetadataManager metadataManager, 
            IFilterManager filterManager, 
            IReleaseManager releaseManager, 
            IPropertyNameHelper propertyNameHelper,
            IPreferenceManager preferenceManager) 
            : base(releaseManager, "Releases", metadataManager, filterManager, releaseManager, propertyNameHelper, preferenceManager)
        {
            _releaseManager = releaseManager;
            _preferenceManager = preferenceManager;
        }

        public new EntityCode EntityCode
        {
            get { return EntityCode.Release; }
        }

        /// <summary>
        /// Ignores deptId, filterId, userId and sorting. It returns releases whose Id equals
        /// releaseId and whose project is one of projectIds, and an empty list when projectIds is
        /// null or empty.
        /// </summary>
        public new IEnumerable<object> GetData(List<int> projectIds, int deptId, int filterId, int releaseId, int userId, List<ReportEngine.Entity.SortingListItem> sorting)
        {
            var entities = new List<Release>();
            if (projectIds == null || !projectIds.Any()) {
                return entities;
            }

            // Copied to an array so the Contains call in the predicate works on a fixed set.
            var projArray = projectIds.ToArray();
            entities.AddRange(_releaseManager.GetCollection(x => x.Id == releaseId && projArray.Contains(x.ProjectId)));
            return entities;
        }

        public new bool GetUseRtePref(int deptId)
        {
            return _preferenceManager.GetRichTextEditorEnabled(EntityCode.Release, deptId);
        }

    }
}
