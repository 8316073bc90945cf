/*
 * Sends a Lists change notification for inserts, updates and deletes alike. It passes the ids of
 * the active projects in the department of the current request's project to the notification
 * sender. If that project cannot be found, nothing is sent. The action label and reference id
 * depend on which of the new and old entities is present.
 */
using System;
using System.Linq;

using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.ListManagerEntity.Post
{
	public class SendNotificationForListManager : IBizPostRule<ZALNETIA.Common.Domain.ListManagerEntity>
	{
		private readonly INotificationSender _notificationSender;
		private readonly INotificationSendContext _notificationSendContext;
		private readonly ILorbevelRequestContext _requestContext;
		private readonly IProjectRepository _projectRepository;

		public SendNotificationForListManager(INotificationSender notificationSender, INotificationSendContext notificationSendContext, ILorbevelRequestContext requestContext, IProjectRepository projectRepository)
		{
			_notificationSender = notificationSender;
			_notificationSendContext = notificationSendContext;
			_requestContext = requestContext;
			_projectRepository = projectRepository;
		}

		public void Process(ZALNETIA.Common.Domain.ListManagerEntity newEntity, ZALNETIA.Common.Domain.ListManagerEntity oldEntity)
		{
			if (newEntity == null && oldEntity == null)
				return;

			var projId = _requestContext.ProjId;
			var project = _projectRepository.Get(projId);

			if (project == null)
				return;

			var deptId = project.DeptId;
			var allProjectsIdsInDept = _projectRepository.GetCollection(x => x.DeptId == deptId && x.IsActive).Select(x => x.Id);
			var requestId = Guid.NewGuid();
			var senderToken = _notificationSendContext.SenderToken;
			// The reference id prefers the new entity, then the old one. The fallback of 0 is
			// reached only when both are null, which the guard above already excludes.
			var referenceId = newEntity?.Id ?? oldEntity?.Id ?? 0;
			// Both entities present gives Update, only the new one gives Add, and only the old one
			// gives Delete.
			var action = newEntity != null && oldEntity != null ? "Update" : newEntity != null ? "Add" : "Delete";
			var isSequentialRequest = _notificationSendContext.IsSequentialRequest;

			_notificationSender.SendNotificationForProjects(allProjectsIdsInDept, EntityCode.Lists.ToString(), referenceId, action, senderToken, requestId, isSequentialRequest);
		}
	}
}
