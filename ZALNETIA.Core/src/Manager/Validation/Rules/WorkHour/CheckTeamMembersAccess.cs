/*
 * Asks the security provider to check full access to all team timecards when a non-system user
 * creates, edits or deletes a work hour that belongs to another user or moves one between users.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Security;

namespace ZALNETIA.Core.Manager.Validation.Rules.WorkHour
{
	public class CheckTeamMembersAccess : ValidationsBase<ZALNETIA.Common.Domain.WorkHour>
	{
		private readonly ILorbevelRequestContext _requestContext;
		private readonly ISecurityProvider _securityProvider;

		public CheckTeamMembersAccess(ILorbevelRequestContext requestContext, ISecurityProvider securityProvider)
		{
			_requestContext = requestContext;
			_securityProvider = securityProvider;
		}

		public override void Check(ZALNETIA.Common.Domain.WorkHour newEntity, ZALNETIA.Common.Domain.WorkHour oldEntity)
		{
			// System users bypass the check, which runs before the null guard.
			if (_requestContext.IsSystemUser)
			{
				return;
			}

			if (newEntity == null && oldEntity == null)
			{
				return;
			}

			var currentUserId = _requestContext.UserId;
			// On delete newEntity is null, so the owner comes from oldEntity.
			var hourUserId = newEntity?.UserId ?? oldEntity.UserId;
			// Example: user 5 reassigning an hour of user 7 to themselves passes the first test
			// but fails the second, since the old owner is 7.
			if (currentUserId != hourUserId || (oldEntity != null && currentUserId != oldEntity.UserId))
			{
				// Hours that belong to the current user and stay with them never reach this call.
				_securityProvider.CheckAccess(AccessType.Full, EntityCode.AllTeamTimecards);
			}
		
		}
	}
}
