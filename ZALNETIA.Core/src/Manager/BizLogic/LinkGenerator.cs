/*
 * Builds links into the web application: record pages, list items, attachments, the login page and
 * the report engine. Absolute links take their scheme from the ForceSSL setting. Their host and
 * base path come from configuration read under the current app code, and the built-in server is
 * used when no IPAddress setting exists. For the agSP and agWIC app codes, the first host label is
 * replaced by the domain from the department's enabled SSO settings. When the report engine
 * address is not configured, it is derived and written back to configuration.
 */
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager.BizLogic;
using ZALNETIA.Core.Contracts.Repository;
using System.Linq;
using System.Text.RegularExpressions;

namespace ZALNETIA.Core.Manager.BizLogic
{
    public class LinkGenerator : ILinkGenerator
    {
        private readonly IGlobalSettingsProvider _globalSettingsProvider;
        private readonly IConfigProvider _configProvider;
        private readonly ILorbevelRequestContext _context;
        private readonly ISsoSettingsRepository _ssoSettingsRepository;
        private const string Https = "https://";
        private const string Http = "http://";
        private const string RegDefaultAppCode = "DefaultAppCode";
        private const string RegIpAddress = "IPAddress";
        private const string RegLogonServerUrl = "LogonServerURL";
        private const string RegForceSsl = "ForceSSL";
        private const string RegReportViewerUrl = "ReportViewerURL";
        private const string DefaultApplicationServer = "app.vendor.example/Common/";
        private const string AppCodeSp = "agSP";
        private const string AppCodeWic = "agWIC";

        public LinkGenerator(IGlobalSettingsProvider globalSettingsProvider, IConfigProvider configProvider,
            ILorbevelRequestContext context, ISsoSettingsRepository ssoSettingsRepository)
        {
            _globalSettingsProvider = globalSettingsProvider;
            _configProvider = configProvider;
            _context = context;
            _ssoSettingsRepository = ssoSettingsRepository;
        }

        public string GetEntityLink<TEntity>(TEntity entity) where TEntity : class, IEntity, IIdentifiableEntity<int>
        {
            // An entity without a project gives 0, which leaves the ProjId parameter out of the
            // link.
            var projectId = (entity as IProjectSpecificDomainEntity)?.ProjectId ?? 0;
            var entityCode = entity.GetEntityCode();
            var appCode = _globalSettingsProvider.AppCode;
            // List records need their list manager id in the link, so they take the list route. A
            // null ListManagerId becomes 0.
            if (entityCode == EntityCode.Lists && entity is List)
            {
                var list = entity as List;
                return GetListLink(list.ListManagerId ?? 0, entity.Id.ToString(), projectId, appCode);
            }

            return GetEntityLink(entityCode.ToString(), entity.Id.ToString(), projectId, appCode);
        }

        public string GetEntityLink(string entityCode, string entityId, int projectId = 0, string appCode = "")
        {
            var domainServer = GetDomainServer();
            var protocol = GetProtocol();

            var defaultAppCode = GetDefaultAppCode();
            var formatppCode = string.Compare(appCode, defaultAppCode, System.StringComparison.OrdinalIgnoreCase) == 0
                ? string.Empty
                : $"app={appCode}&";
            var projectIdString = projectId == 0 ? string.Empty : $"ProjId={projectId}&";
            // A test run does not open as a record form. It routes to the test runner under the
            // test management tab, using the run id.
            if (entityCode == EntityCode.TestRun.ToString())
            {
                return
                    $"{protocol}{domainServer}?{formatppCode}{projectIdString}Tab=TestManagement&Form=RunHistory&Action=testrunner&Id={entityId}";
            }

            return $"{protocol}{domainServer}?{formatppCode}{projectIdString}Entity={entityCode}&id={entityId}";
        }

        public string GetListLink(int listManagerId, string entityId, int projectId = 0, string appCode = "")
        {
            var domainServer = GetDomainServer();
            var protocol = GetProtocol();

            var defaultAppCode = GetDefaultAppCode();
            var formatppCode = string.Compare(appCode, defaultAppCode, System.StringComparison.OrdinalIgnoreCase) == 0
                ? string.Empty
                : $"app={appCode}&";
            var projectIdString = projectId == 0 ? string.Empty : $"ProjId={projectId}&";
            return
                $"{protocol}{domainServer}?{formatppCode}{projectIdString}Entity={EntityCode.Lists}&ListManagerId={listManagerId}&id={entityId}";
        }

        /// <summary>
        /// Returns a relative path with no scheme or host, so it resolves against the page it
        /// appears on. The agSP app code uses the /internal/ base, and every other app code uses
        /// /Common/.
        /// </summary>
        public string GetAttachmentLink(int attachmentId, string fileName, bool inline, int entityId, string entityCode,
            int projectId)
        {
            const string defaultPath = "/Common/";
            var appPath =
                string.Equals(_globalSettingsProvider.AppCode, AppCodeSp, System.StringComparison.CurrentCultureIgnoreCase)
                    ? "/internal/"
                    : defaultPath;
            return $"{appPath}api/ui/projects/{projectId}/{entityCode}/{entityId}/files/{attachmentId}/{fileName}?inline=true";
        }

        public string GetAttachmentLinkForLists(int attachmentId, string fileName, bool inline, int listManagerId, int listId, int projectId)
        {
            var domainServer = GetDomainServer();
            var protocol = GetProtocol();
            if (string.Equals(_globalSettingsProvider.AppCode, AppCodeSp,
                System.StringComparison.CurrentCultureIgnoreCase))
            {
                // Every "/common/" segment, in any case, becomes "/internal/". For example,
                // "host/Common/" becomes "host/internal/", the same base the relative attachment
                // path uses for agSP.
                domainServer = Regex.Replace(domainServer, "/common/", "/internal/", RegexOptions.IgnoreCase);
            }
            return
                $"{protocol}{domainServer}api/ui/projects/{projectId}/Lists/{listManagerId}/{listId}/files/{attachmentId}/{fileName}?inline=true";
        }

        public string GetLoginUrl()
        {
            var appCode = _globalSettingsProvider.AppCode;
            var logonServer = GetLogonServer();
            var domainServer = GetDomainServer(logonServer);
            var protocol = GetProtocol();           

            return $"{protocol}{domainServer}login.html";
        }

        public string GetReportEngineLink(string token)
        {
            var endpoint = GetReportEngineEndpoint();
            // The endpoint already carries a query string, so the token is appended with "&".
            return $"{endpoint}&token={token}";
        }

        public string GetReportEngineExternalLink(string externalToken)
        {
            var endpoint = GetReportEngineEndpoint();
            return $"{endpoint}&externalToken={externalToken}";
        }

        /// <summary>
        /// Reads the report engine endpoint from config section: Report Engine or
        /// update this section in Server Information section and reads url from there 
        /// If there is no value generates the url by IP address, protocol and with a -> /qacReportEngine/
        /// </summary>
        /// <returns>
        /// full URL of report engine endpoint
        /// </returns>
        private string GetReportEngineEndpoint()
        {
            var appCode = _globalSettingsProvider.AppCode;
                var endpoint = string.Empty;
                if (!_configProvider.TryGetValue(appCode, RegReportViewerUrl, out endpoint)
                    || string.IsNullOrEmpty(endpoint))
                {
                    string forceSSL;
                    _configProvider.TryGetValue(appCode, RegForceSsl, out forceSSL);
                    var protocol = string.Equals(forceSSL, "Y", System.StringComparison.InvariantCultureIgnoreCase) ? Https : Http;
                    var address = _configProvider.GetValue(appCode, RegIpAddress);
                    endpoint = $"{protocol}{address}/qacReportEngine/";
                    _configProvider.SetValue("Server Information", RegReportViewerUrl, endpoint);
                }
                return $"{endpoint}?AppCode={appCode}";
        }

        /// <summary>
        /// An empty argument means the application server from GetServerURL is used. The host is
        /// rewritten only for agSP and agWIC, only when the URL contains a dot, and only when the
        /// department has an SSO domain; otherwise the URL is returned as is. Example:
        /// "app.vendor.example/Common/" with SSO domain "tenant" becomes
        /// "tenant.vendor.example/Common/". The path stays inside the last part of the split, so
        /// joining the parts restores it.
        /// </summary>
        private string GetDomainServer(string logonServerUrl = "")
        {
            var appCode = _globalSettingsProvider.AppCode;
            var serverURL = logonServerUrl;
            if (string.IsNullOrEmpty(serverURL))
            {
                serverURL = GetServerURL();
            }

            if (string.Compare(appCode, AppCodeSp, System.StringComparison.OrdinalIgnoreCase) != 0
                && string.Compare(appCode, AppCodeWic, System.StringComparison.OrdinalIgnoreCase) != 0)
                return serverURL;

            var urlParts = serverURL.Split('.');

            if (urlParts.Length <= 1)
                return serverURL;

            var keyDomain = GetDomainName();

            if (string.IsNullOrEmpty(keyDomain))
                return serverURL;

            urlParts[0] = keyDomain;
            return string.Join(".", urlParts);
        }

        private string GetProtocol()
        {
            if (!IsForceSSL())
            {
                return Http;
            }

            return Https;
        }

        private string GetDefaultAppCode()
        {
            string appCode;
            var agCode = _globalSettingsProvider.AppCode;
            if (_configProvider.TryGetValue(agCode, RegDefaultAppCode, out appCode))
            {
                return appCode;
            }

            return string.Empty;
        }

        private string GetDomainName()
        {
            var deptId = _context.DeptId;
            // Takes the first enabled SSO settings row for the context's department. When there is
            // no row, the domain is empty and the host is left unchanged.
            var ssoSettings = _ssoSettingsRepository.GetCollection(s => (s.DeptId == deptId) && s.IsEnabled).FirstOrDefault();
            if (ssoSettings == null)
                return string.Empty;

            return ssoSettings.Domain;
        }

        /// <summary>
        /// A subclass can override this to supply the server. The configured IPAddress gets the
        /// /Common/ base path appended, and without it the built-in default server is used, which
        /// already ends in /Common/.
        /// </summary>
        protected virtual string GetServerURL()
        {
            var appCode = _globalSettingsProvider.AppCode;
            string server;
            if (_configProvider.TryGetValue(appCode, RegIpAddress, out server))
            {
                return $"{server}/Common/";
            }

            return DefaultApplicationServer;
        }

        private string GetLogonServer()
        {
            var appCode = _globalSettingsProvider.AppCode;
            string logonServer;
            if (_configProvider.TryGetValue(appCode, RegLogonServerUrl, out logonServer))
            {
                if (logonServer.StartsWith(Http))
                {
                    return logonServer.Substring(Http.Length);
                }
                if (logonServer.StartsWith(Https))
                {
                    return logonServer.Substring(Https.Length);
                }

                return logonServer;
            }

            return string.Empty;
        }

        /// <summary>
        /// Only a value of "Y", in any case, turns SSL on. A missing setting or any other value
        /// gives http.
        /// </summary>
        private bool IsForceSSL()
        {
            var appCode = _globalSettingsProvider.AppCode;
            string forceSSLStr;
            bool result;
            if (_configProvider.TryGetValue(appCode, RegForceSsl, out forceSSLStr))
            {
                result = string.Compare(forceSSLStr, "Y", System.StringComparison.OrdinalIgnoreCase) == 0;
            }
            else
            {
                result = false;
            }

            return result;
        }
    }
}
