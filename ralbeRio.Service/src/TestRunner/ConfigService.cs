/*
 * Builds the settings the test runner needs at start-up for one test run. It combines the user's
 * stored preferences and department settings from the preference manager, formatting values from
 * the request context and services, and a set of permission flags from the security provider.
 */
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.TestRunner.Config;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ServiceStack.ServiceInterface;

namespace ralbeRio.Service.TestRunner
{
	/// <summary>
	/// Service that returns the TestRunner configuration
	/// </summary>
	public class ConfigService : SecureRequestServiceBase
	{
		private readonly ILorbevelRequestContext _requestContext;
		private readonly ITestRunManager _testRunManager;
		private readonly IPreferenceManager _preferenceManager;
		private readonly ISecurityProvider _securityProvider;
		private readonly IServiceHelpers _serviceHelpers;

		public ConfigService(ISecurityByRequestProvider securityByRequestProvider, ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext, ITestRunManager testRunManager, IPreferenceManager preferenceManager, ISecurityProvider securityProvider, IServiceHelpers serviceHelpers, IQacServiceCache qacServiceCache, ICachingContext cachingContext) : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
		{
			_requestContext = requestContext;
			_testRunManager = testRunManager;
			_preferenceManager = preferenceManager;
			_securityProvider = securityProvider;
			_serviceHelpers = serviceHelpers;
		}

		/// <summary>
		/// Get the configuration required by the test runner.
		/// </summary>
		/// <param name="request">The <see cref="ConfigGetRequest"/>.</param>
		public ConfigResponse Get(ConfigGetRequest request) =>
			ExecuteRequest(request, r =>
			{
				// The run is loaded by the id from the request before any settings are read.
				_testRunManager.Get(r.TestRunId);

				var userId = _requestContext.UserId;
				var deptId = _requestContext.DeptId;
				// The auto-switch choice is read per user and department, the same scope the
				// "don't ask again" service writes to. The rich text and criteria settings are
				// read per department only.
				var autoTestSwitch = _preferenceManager.GetTestRunnerAutoTestSwitch(userId, deptId);
				var useRte = _preferenceManager.GetRichTextEditorEnabled(EntityCode.Test, deptId);
				var allowCriteriaField = _preferenceManager.GetTestStepsCriteriaFieldEnabled(deptId);

				var response = new ConfigResponse
				{
					DateFormat = _requestContext.UserDateFormat,
					TestRunId = r.TestRunId,
					UseRte = useRte,
					TimeZoneOffset = _serviceHelpers.GetTzOffset(),
					AllowEditTestsDuringRun = _securityProvider.HasAccess<Test>(AccessType.Edit, AccessType.Run)
				};

				// This flag is nullable, with three states: null when the caller may edit during
				// runs, delete and edit tests, and false when any one of those checks fails. It is
				// never set to true here.
				response.AllowSaveToLibrary = _securityProvider.HasAccess<Test>(AccessType.Edit, AccessType.Run)
					&& _securityProvider.HasAccess<Test>(AccessType.Edit, AccessType.Delete)
					&& _securityProvider.HasAccess<Test>(AccessType.Edit)
						? (bool?)null
						: false;
				response.AllowEditTests = _securityProvider.HasAccess<Test>(AccessType.Edit);
				response.AutoTestSwitch = autoTestSwitch;
				response.AllowSelectHost = _securityProvider.HasAccess<TestHost>(AccessType.Read);
				response.CanCreateDefect = _securityProvider.HasAccess<Defect>(AccessType.Add);
				response.CanReadDefectFolders = _securityProvider.HasAccess<Defect>(AccessType.Read, AccessType.Folders);
				// Actual results are always reported as not required, whatever the caller's
				// rights.
				response.IsActualResultRequired = false;
				response.AllowCriteriaField = allowCriteriaField;

				return response;
			});
	}
}
