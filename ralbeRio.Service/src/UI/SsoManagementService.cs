/*
 * Reads and saves one department's single sign-on settings, with the department always taken from
 * the request context rather than the request body. Get loads the department's setting, looks up
 * the default security group and default project by id when they are set, and builds a response
 * whose dropdown values fall back to defaults when nothing is stored. Post loads the same setting
 * to decide whether the mapped request is added as a new record or applied to the existing one.
 * Both run inside ExecuteRequest from the secure base class.
 */
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.UI.SsoManagement;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ServiceStack.Common.Web;
using ServiceStack.Service;

namespace ralbeRio.Service.UI
{
    public class SsoManagementService : SecureRequestServiceBase
    {
        private readonly ILorbevelRequestContext _requestContext;
        private readonly ISsoSettingsManager _ssoSettingsManager;
        private readonly ISecurityGroupManager _securityGroupManager;
        private readonly IProjectManager _projectManager;
        private readonly IDtoMapper _mapper;

        public SsoManagementService(ISecurityByRequestProvider securityByRequestProvider,
            ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext,
            IQacServiceCache zalnetiaServiceCache,
            ICachingContext cachingContext,
            ISsoSettingsManager ssoSettingsManager,
            ISecurityGroupManager securityGroupManager,
            IProjectManager projectManager,
            IDtoMapper mapper) : base(securityByRequestProvider, requestContext, notificationSendContext, zalnetiaServiceCache, cachingContext)
        {
            _requestContext = requestContext;
            _ssoSettingsManager = ssoSettingsManager;
            _securityGroupManager = securityGroupManager;
            _projectManager = projectManager;
            _mapper = mapper;
        }

        public SsoManagementResponse Get(
            SsoManagementGetRequest request)
        {
            return ExecuteRequest<SsoManagementGetRequest, SsoManagementResponse>(request, r =>
            {
                // The setting is keyed by the caller's department, so each department sees only
                // its own settings, and the result may be null when none is stored yet.
                int deptId = _requestContext.DeptId;
                SsoSetting setting = _ssoSettingsManager.GetByDeptId(deptId);
                SecurityGroup defaultSecurityGroup = null;
                // With no setting, the lifted comparison null > 0 is false, so the manager is not
                // called; an id of 0 also skips the lookup.
                if (setting?.DefaultSecurityGroupId > 0)
                    defaultSecurityGroup = _securityGroupManager.Get(setting.DefaultSecurityGroupId);

                Project project = null;
                if (setting?.DefaultProjectId > 0)
                    project = _projectManager.Get(setting.DefaultProjectId);

                // If no default timezone defined for Department then fallback on user timezone
                var defaultTimeZone = setting?.DefaultTimeZone ?? _requestContext.UserTimeZoneCode;

                // When nothing is stored the response is still complete: IsEnabled false, the
                // security group item has Value "0" and an empty caption, and the project item has
                // Value "0" and the caption "All Projects".
                return new SsoManagementResponse
                {
                    IsEnabled = setting?.IsEnabled ?? false,
                    SingleSignOnUrl = setting?.SingleSignOnUrl,
                    EntityId = setting?.EntityId,
                    X509Certificate = setting?.X509Certificate,
                    AllowInternalLogon = setting?.AllowInternalLogon ?? false,
                    DefaultSecurityGroupId = new ComboboxItem { Value = $"{defaultSecurityGroup?.Id ?? 0}", Caption = defaultSecurityGroup?.GroupName ?? string.Empty },
                    DefaultProjectId = new ComboboxItem { Value = $"{project?.Id ?? 0}", Caption = project?.ProjName ?? "All Projects" },
                    DefaultTimeZone = new ComboboxItem { Value = defaultTimeZone, Caption = defaultTimeZone }
                };
            });
        }

        public void Post(SsoManagementPostRequest request)
        {
            ExecuteRequest(request, r =>
            {
                int deptId = _requestContext.DeptId;
                SsoSetting setting = _ssoSettingsManager.GetByDeptId(deptId);

                // The lookup by department decides between creating and editing, so repeated posts
                // keep updating one record per department instead of adding duplicates.
                if (setting == null)
                {
                    // Add
                    var domainModel = _mapper.MapFromRequest<SsoSetting, SsoManagementPostRequest>(r);
                    _ssoSettingsManager.Add(domainModel);
                }
                else
                {
                    // Edit
                    var domainModel = _mapper.MapFromRequest(r, setting);
                    _ssoSettingsManager.Update(domainModel);
                }
            });
        }
    }
}
