using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common.Contracts;
using evsaRio.Contracts;
using evsaRio.Contracts.Queue;
using evsaRio.Models;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Common.Domain.Interface;

namespace evsaRio.Notifications
{
    /// <summary>
    /// the main logic here is to determine connects being affected and the changes being made
    /// </summary>
    public class PerConnectProcessor : INotificationPerConnectProcessor
    {
        private readonly IProcessingInfoHolder _processingInfoHolder;

        private readonly IEntityProcessingInfoHelper _entityProcessingInfoHelper;
        private readonly IConnectLogManager _logManager;
        private readonly ILogger _logger;

        public PerConnectProcessor(IProcessingInfoHolder processingInfoHolder, IEntityProcessingInfoHelper entityProcessingInfoHelper, IConnectLogManager logManager)
        {
            _processingInfoHolder = processingInfoHolder;
            _entityProcessingInfoHelper = entityProcessingInfoHelper;
            _logManager = logManager;
            _logger = _logManager.GetLogger("NotificationPerConnectProcessor");
        }


        public void ProcessPerConnect(IIdentifiableEntity<int> entity, Connect connect, ItemHistory[] recentHistory, ProcessingInfo processingInfo)
        {
            if (entity is Defect && !_entityProcessingInfoHelper.CheckEntitySuitsConnect((Defect)entity, connect))
                return;
            if (entity is Requirement && !_entityProcessingInfoHelper.CheckEntitySuitsConnect((Requirement)entity, connect))
                return;
  
            IEnumerable<MappingItem> mapping = connect.FieldMappings;
            if (entity is Note)
                mapping = connect.NotesFieldMappings();
            if (entity is FileAttachment)
                mapping = connect.AttachmentsFieldMappings();

            var mappedItemsQacFields = mapping.Select(fm => fm.InternalFieldName);
            if (recentHistory.Any())
                if (!recentHistory.Any(hi => mappedItemsQacFields.Contains(hi.FieldName)))
                {
                    _logger.Trace("No matching mapping items in connect {0}.", connect.Id);
                    return;
                }

            _logger.Trace("Connect id {0} will be applied.", connect.Id);


            processingInfo.Direction = evsaRio.Models.Constants.DirectionEnum.Undefined;
            processingInfo.ChangedFields = new Dictionary<string, object>();

            if (entity is IEmbeddedDomainEntity){
                processingInfo.ParentEntityId = ((IHasFKId)entity).FKId; 
                _logger.Trace("ParentEntityId is {0}", processingInfo.ParentEntityId);
            }

            foreach (var rh in recentHistory.Where(rh => mappedItemsQacFields.Any(miqf => string.Equals(miqf, rh.FieldName, System.StringComparison.CurrentCultureIgnoreCase))))
                if (processingInfo.ChangedFields.ContainsKey(rh.FieldName))
                    processingInfo.ChangedFields[rh.FieldName] = rh.NewValue;
                else
                   processingInfo.ChangedFields.Add(rh.FieldName, rh.NewValue);

           if (entity is Note && !processingInfo.ChangedFields.ContainsKey(nameof(Note.UpdateUserId)))
               processingInfo.ChangedFields.Add(nameof(Note.UpdateUserId), ((Note)entity).UpdateUserId);

            if (processingInfo.ChangedFields.Any() || processingInfo.EventType.ToLower() == "delete")
            {
                _logger.Trace("Adding to queue for connect id {0}.", connect.Id);
                _processingInfoHolder.Enqueue(connect.Id.ToString(), processingInfo);
            }
            else
            {
                _logger.Warn("ChangedFields is empty. ConnectId = '{0}', EntityCode = '{1}'.", connect.Id, connect.EntityCode);
            }
        }
    }
}
