/*
 * Records a user's "don't ask again" choice for the test runner by saving preferences for the
 * current user and department. Each request names one action, and that action is turned into one
 * or two preference writes through the preference manager.
 */
using System;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.TestRunner;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ServiceStack.ServiceInterface;

namespace ralbeRio.Service.TestRunner
{
	/// <summary>
	/// Service to support "Don't ask again" functionality,
	/// </summary>
	public class ActionWithoutAskService : SecureRequestServiceBase
	{
		private readonly ILorbevelRequestContext _requestContext;
		private readonly IPreferenceManager _preferenceManager;

		public ActionWithoutAskService(ISecurityByRequestProvider securityByRequestProvider, ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext, IPreferenceManager preferenceManager, IQacServiceCache qacServiceCache, ICachingContext cachingContext) : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
		{
			_requestContext = requestContext;
			_preferenceManager = preferenceManager;
		}

		/// <summary>
		/// Post this instance.
		/// </summary>
		/// <param name="request">The <see cref="ActionWithoutAskPostRequest"/>.</param>
		public void Post(ActionWithoutAskPostRequest request) =>
			ExecuteRequest(request, r =>
			{
				// User and department come from the request context, so the stored choice is
				// scoped to the caller and is never taken from the request body.
				var userId = _requestContext.UserId;
				var deptId = _requestContext.DeptId;

				// The action is lowercased before matching, so "PagingConfirmation" and
				// "pagingconfirmation" pick the same case.
				switch (r.Action.ToLower())
				{
					case "pagingconfirmation":
						_preferenceManager.SaveTestRunnerPagingConfirmation(false, userId, deptId);
						break;
					case "dontcreatedefect":
						_preferenceManager.SaveTestRunnerAutoCreateDefect(false, userId, deptId);
						break;
					// The allow and deny actions both store the switch value and then turn off the
					// prompt, so the runner keeps the chosen answer without asking again.
					case "allowautotestswitch":
						_preferenceManager.SaveTestRunnerAutoTestSwitch(true, userId, deptId);
						_preferenceManager.SaveTestRunnerAskAutoTestSwitch(false, userId, deptId);
						break;
					case "denyautotestswitch":
						_preferenceManager.SaveTestRunnerAutoTestSwitch(false, userId, deptId);
						_preferenceManager.SaveTestRunnerAskAutoTestSwitch(false, userId, deptId);
						break;
					// Any other action string saves nothing and fails the request.
					default:
						throw new Exception("Unknown action");
				}
			});
	}
}
