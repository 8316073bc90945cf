/*
 * Post-save rule that sends change notifications for test hosts, one at a time or in bulk, to
 * every project of the request's department. Both entry points look up the department's project
 * ids and send nothing when there are none. Each host change then goes through one shared helper,
 * which works out the change id and type and sends with tokens from the notification send context.
 */
namespace ZALNETIA.Core.Manager.BizLogic.Rules.TestHost.Post
{
    using System;
    using System.Collections.Generic;

    using ZALNETIA.Common.Domain;
    using ZALNETIA.Common.Constants;
    using ZALNETIA.Core.Contracts.Business;
    using ZALNETIA.Core.Contracts.Repository;
    using ZALNETIA.Common.Contracts;
    using ZALNETIA.Common.Domain.Security;
    using System.Linq;
    using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

    public class SendNotificationForTestHost : IBizPostRule<ZALNETIA.Common.Domain.TestHost>, IBizPostBulkRule<ZALNETIA.Common.Domain.TestHost>
    {
        private readonly INotificationSendContext _notificationSendContext;
        private readonly INotificationSender      _notificationSender;
        private readonly ILorbevelRequestContext       _requestContext;
        private readonly IProjectRepository       _projectRepository;

        public SendNotificationForTestHost(INotificationSendContext notificationSendContext, INotificationSender notificationSender, ILorbevelRequestContext requestContext, IProjectRepository projectRepository)
        {
            _notificationSendContext = notificationSendContext;
            _notificationSender = notificationSender;
            _requestContext = requestContext;
            _projectRepository = projectRepository;
        }

        public void Process(ZALNETIA.Common.Domain.TestHost newEntity, ZALNETIA.Common.Domain.TestHost oldEntity)
        {
            if (newEntity == null && oldEntity == null) { return; }

            // The project ids come from the request's department, not from the host itself.
            var projectIds = _projectRepository.GetCollection(x => x.DeptId == _requestContext.DeptId).Select(x => x.Id);

            if (projectIds.Any())
            {
                this.ProcessEntity(newEntity, oldEntity, projectIds);
            }
        }

        public void Process(List<ZALNETIA.Common.Domain.TestHost> newEntities, List<ZALNETIA.Common.Domain.TestHost> oldEntities)
        {
            if (newEntities == null && oldEntities == null) { return; }

            var projectIds = _projectRepository.GetCollection(x => x.DeptId == _requestContext.DeptId).Select(x=>x.Id);

            if (projectIds.Any())
            {
                // The loop length comes from the new list, or from the old list when the new one
                // is null. So a bulk delete with a null new list still sends one notification per
                // old host.
                var count = newEntities?.Count ?? oldEntities?.Count ?? 0;

                for (var i = 0; i < count; i++)
                {
                    // New and old entities are paired by their position in the two lists.
                    this.ProcessEntity(newEntities?[i], oldEntities?[i], projectIds);
                }
            }
        }

        private void ProcessEntity(ZALNETIA.Common.Domain.TestHost newEntity, ZALNETIA.Common.Domain.TestHost oldEntity, IEnumerable<int> projectIds)
        {
            // Create, update and delete are told apart by which side is null. Example: new null
            // and old with Id 42 gives change id 42 and type Delete; both present gives Update.
            var changeId     = newEntity?.Id ?? oldEntity?.Id ?? 0;
            var changeType   = newEntity != null && oldEntity != null ? "Update" : newEntity != null ? "Add" : "Delete";
            var senderToken  = _notificationSendContext.SenderToken;
            // A fresh effect token is made for each entity, while the sender token and sequential
            // flag are shared by every entity in the request.
            var effectToken  = Guid.NewGuid();
            var isSequential = _notificationSendContext.IsSequentialRequest;

            _notificationSender.SendNotificationForProjects(projectIds, EntityCode.TestHost.ToString(), changeId, changeType, senderToken, effectToken, isSequential);
        }
    }
}
