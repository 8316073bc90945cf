using System;
using System.Collections.Generic;
using evsaRio.Models.Constants;
using ZALNETIA.Common.Constants;

namespace evsaRio.Models
{
    /// <summary>
    /// One item of a connect's queue: which product entity or tracker issue changed, which way it
    /// goes, and the changed fields. Queued as JSON, so members keep their names.
    /// </summary>
    public class ProcessingInfo
    {
        public int EntityId { get; set; }
        public int ParentEntityId { get; set; }
        public EntityCode EntityCode { get; set; }
        public int ProjectId { get; set; }
        public string JiraKey { get; set; }
        public string JiraProjectKey { get; set; }
        public string JiraParentIssueKey { get; set; }
        public string EventType { get; set; }
        public DirectionEnum Direction { get; set; }
        public Dictionary<string, object> ChangedFields { get; set; }
        public Guid? BulkSyncId { get; set; }
        public bool IsLastBulkSyncItem { get; set; }

        public ProcessingInfo()
        {
            ChangedFields = new Dictionary<string, object>();
        }

        /// <summary>
        /// Copy of the item with its own ChangedFields dictionary (the values are shared).
        /// </summary>
        public ProcessingInfo ShallowCopy()
        {
            var copy = (ProcessingInfo)MemberwiseClone();
            copy.ChangedFields = ChangedFields == null ? null : new Dictionary<string, object>(ChangedFields);
            return copy;
        }

        /// <summary>
        /// A product entity to be sent to the tracker; jiraKey is empty while it has no issue yet.
        /// </summary>
        public static ProcessingInfo CreateFromQACEntity(EntityCode entityCode, int projectId, int entityId,
            string jiraProjectKey, string jiraKey, string eventType, Guid? bulkSyncId)
        {
            return new ProcessingInfo
            {
                EntityCode = entityCode,
                ProjectId = projectId,
                EntityId = entityId,
                JiraProjectKey = jiraProjectKey,
                JiraKey = jiraKey,
                EventType = eventType,
                Direction = DirectionEnum.QacToJira,
                BulkSyncId = bulkSyncId
            };
        }

        /// <summary>
        /// A child of a product entity (note, attachment) to be sent to the tracker.
        /// </summary>
        public static ProcessingInfo CreateFromQACSubEntity(EntityCode entityCode, int projectId, int parentEntityId,
            int entityId, string jiraProjectKey, string jiraKey, string eventType, Guid? bulkSyncId)
        {
            var processingInfo = CreateFromQACEntity(entityCode, projectId, entityId, jiraProjectKey, jiraKey, eventType, bulkSyncId);
            processingInfo.ParentEntityId = parentEntityId;
            return processingInfo;
        }

        /// <summary>
        /// A tracker issue to be brought into the product; entityId is 0 while it has no entity yet.
        /// </summary>
        public static ProcessingInfo CreateFromJiraIssue(EntityCode entityCode, int projectId, int entityId,
            string jiraProjectKey, string jiraKey, string eventType, Guid? bulkSyncId)
        {
            return new ProcessingInfo
            {
                EntityCode = entityCode,
                ProjectId = projectId,
                EntityId = entityId,
                JiraProjectKey = jiraProjectKey,
                JiraKey = jiraKey,
                EventType = eventType,
                Direction = DirectionEnum.JiraToQac,
                BulkSyncId = bulkSyncId
            };
        }

        /// <summary>
        /// A child of a tracker issue (comment, attachment); jiraKey is the child's id.
        /// </summary>
        public static ProcessingInfo CreateFromJiraSubIssue(EntityCode entityCode, int projectId, string jiraParentIssueKey,
            string jiraProjectKey, string jiraKey, string eventType, Guid? bulkSyncId)
        {
            var processingInfo = CreateFromJiraIssue(entityCode, projectId, 0, jiraProjectKey, jiraKey, eventType, bulkSyncId);
            processingInfo.JiraParentIssueKey = jiraParentIssueKey;
            return processingInfo;
        }

        /// <summary>
        /// End marker of a bulk run from the product to the tracker.
        /// </summary>
        public static ProcessingInfo CreateQacToJiraLastSyncItemMarker(Guid? bulkSyncId)
        {
            return new ProcessingInfo
            {
                Direction = DirectionEnum.QacToJira,
                BulkSyncId = bulkSyncId,
                IsLastBulkSyncItem = true
            };
        }

        /// <summary>
        /// End marker of a bulk run from the tracker to the product.
        /// </summary>
        public static ProcessingInfo CreateJiraToQacLastSyncItemMarker(Guid? bulkSyncId)
        {
            return new ProcessingInfo
            {
                Direction = DirectionEnum.JiraToQac,
                BulkSyncId = bulkSyncId,
                IsLastBulkSyncItem = true
            };
        }
    }
}
