/*
 * Sends an "Update" notification for the parent test when a test step is created or deleted. It
 * uses the project, sender token and sequential flag from the notification send context and a new
 * GUID for each send.
 */
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using System;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.TestStep.Post
{

	public class SendNotificationForTest : IBizPostRule<ZALNETIA.Common.Domain.TestStep>
	{

		private readonly INotificationSender _notificationSender;
		private readonly INotificationSendContext _notificationSendContext;

		public SendNotificationForTest(INotificationSender notificationSender, INotificationSendContext notificationSendContext)
		{
			_notificationSender = notificationSender;
			_notificationSendContext = notificationSendContext;
		}

		public void Process(ZALNETIA.Common.Domain.TestStep newEntity, ZALNETIA.Common.Domain.TestStep oldEntity)
		{
			// Exactly one of the two entities must be present, because && binds tighter than ||;
			// edits, where both are set, send nothing.
			if (newEntity != null && oldEntity == null || newEntity == null && oldEntity != null)
			{
				int testId = newEntity?.TestId ?? oldEntity.TestId;
				int projectId = _notificationSendContext.ProjectId;

				// A TestId of 0 or less sends nothing.
				if (testId > 0)
				{
					_notificationSender.SendNotification(projectId, EntityCode.Test.ToString(), testId, "Update", _notificationSendContext.SenderToken, Guid.NewGuid(), _notificationSendContext.IsSequentialRequest);
				}
			}
		}
	}
}
