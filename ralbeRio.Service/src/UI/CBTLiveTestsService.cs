/*
 * Starts, reads and stops live test sessions on the remote cross-browser testing service for the
 * caller's department. Each endpoint first finds the department's integration record by type and
 * department id, failing with NotFoundException when there is none. It then decrypts the stored
 * password, builds an HTTP Basic header from login and password, and calls the record's service
 * URL plus a livetests path through a WebClient. Post must also build a browser parameter, either
 * from the request's operating system, browser and resolution or, when any of those is blank, from
 * a stored test configuration. GetBrowserParam maps display names to API names through the
 * parameters manager and checks the resolution.
 */
using System;
using ralbeRio.Service.Contracts;
using ZALNETIA.Common.Contracts;
using Service = ServiceStack;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ServiceStack.CacheAccess;
using ZALNETIA.Common.Exceptions;
using System.Linq;
using ralbeRio.Service.Entity.UI.CBTLiveTest;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Common.Domain.CBTParams;
using System.Net;
using System.Collections.Specialized;
using System.Text;
using ServiceStack.Text;

namespace ralbeRio.Service.UI
{
    /// <summary>
    /// Service endpoints that start, fetch and stop live test sessions at CrossBrowserTesting,
    /// using the integration record of the request's department for credentials and service URL
    /// (the integration manager reads those of every department).
    /// </summary>
    public class CBTLiveTestsService : SecureRequestServiceBase
    {
        /// <summary>
        /// Used only by Post, to read a stored configuration when the request lacks complete
        /// browser settings.
        /// </summary>
        private readonly ITestConfigurationManager _testConfigurationManager;
        private readonly IIntegrationManager _integrationManager;
        /// <summary>
        /// Converts the deserialized LiveTest into the response type returned by Post and Get.
        /// </summary>
        private readonly IDtoMapper _mapper;
        /// <summary>
        /// Turns the stored integration password back into plain text before it goes into the Basic
        /// header.
        /// </summary>
        private readonly IEncryptStrategy _encryptStrategy;
        /// <summary>
        /// Source of the known operating systems, per-OS browsers and per-OS resolutions used to
        /// validate names and get API names.
        /// </summary>
        private readonly ICBTParametersManager _cbtParametersManager;
        /// <summary>
        /// Kept for its DeptId, which scopes the integration lookup in every endpoint.
        /// </summary>
        private readonly ILorbevelRequestContext _requestContext;

        /// <summary>
        /// Matched with == against the stored IntegrationType, so the stored value must equal this
        /// text exactly, including case.
        /// </summary>
        private const string CBTIntegrationType = "CrossBrowserTesting";

        public CBTLiveTestsService(
            ISecurityByRequestProvider securityByRequestProvider,
            ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext,
            IQacServiceCache qacServiceCache,
            ICachingContext cachingContext,
            ITestConfigurationManager testConfigurationManager,
            IIntegrationManager integrationManager,
            IDtoMapper mapper,
            IEncryptStrategy encryptStrategy,
            ICBTParametersManager cbtParametersManager)
            : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
        {
            this._testConfigurationManager = testConfigurationManager;
            this._integrationManager = integrationManager;
            this._cbtParametersManager = cbtParametersManager;
            this._mapper = mapper;
            this._encryptStrategy = encryptStrategy;
            this._requestContext = requestContext;
        }

        public CBTLiveTestResponse Post(CBTLiveTestPostRequest request)
        {
            return this.ExecuteRequest(request, r =>
            {
                //GET THE INTEGRATION CONFIG
                var integration = this._integrationManager.GetCollection(x => x.IntegrationType == CBTIntegrationType && x.DeptId == this._requestContext.DeptId).FirstOrDefault();
                // FirstOrDefault means that when the department has several matching records,
                // whichever the manager yields first is used.
                if (integration == null)
                {
                    throw new NotFoundException("Integration with CrossBrowserTesting is disabled.");
                }
                // Request values win; an empty result means at least one of the three was blank,
                // while a name the service does not know throws instead of returning empty.
                var browserParam = GetBrowserParam(r.OperatingSystem, r.Browser, r.Resolution);

                if (string.IsNullOrWhiteSpace(browserParam))
                {
                    // With incomplete request settings, a configuration id is the only other
                    // source of browser settings.
                    if (!r.TestConfigId.HasValue)
                    {
                        throw new ArgumentException("The request must include the parameters of the CrossBrowserTesting service, or the ID of the test configuration.");
                    }

                    var testConfig = this._testConfigurationManager.Get(r.TestConfigId.Value);
                    if (testConfig == null)
                    {
                        throw new ArgumentException($"There is no test configuration with the ID '{r.TestConfigId}'.");
                    }
                    // A configuration without the live-testing flag is rejected even if its
                    // operating system, browser and resolution would be valid.
                    if (!testConfig.IsCBT)
                    {
                        throw new ArgumentException("The Start With CrossBrowserTesting option should be enabled for the configuration.");
                    }

                    // The stored values go through the same lookup and validation as request
                    // values, so a configuration saved with names the service no longer lists
                    // fails here.
                    browserParam = GetBrowserParam(testConfig.OperatingSystem, testConfig.Browser, testConfig.Resolution);

                    if (string.IsNullOrWhiteSpace(browserParam))
                    {
                        throw new ArgumentException("The test configuration must contain CrossBrowserTesting parameters.");
                    }
                }

                // The URL is built by plain concatenation, so the stored service URL must end with
                // a path separator for livetests to become its own segment.
                string postUrl = $"{integration.ServiceURL}livetests";

                var password = _encryptStrategy.Decrypt(integration.Password);
                // Login and decrypted password are joined by a colon, encoded as ISO-8859-1 bytes
                // and then Base64; for example, login a and password b give the bytes of a:b and
                // the header value Basic YTpi.
                var encode = Convert.ToBase64String(Encoding.GetEncoding("ISO-8859-1").GetBytes(integration.Login + ":" + password));

                try
                {
                    using (var wc = new WebClient())
                    {
                        wc.Headers[HttpRequestHeader.Authorization] = "Basic " + encode;

                        // Post and Get send this fixed user-agent header with each call.
                        wc.Headers.Add("user-agent", "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; .NET CLR 1.0.3705;)");

                        // Only the target URL and browser parameter vary per call; format, timeout
                        // and the video and network recording switches are the same for every
                        // session.
                        var parameters = new NameValueCollection
                        {
                            { "format", "json" },
                            { "callback", "" },
                            { "url", r.URL },
                            { "browser", browserParam },
                            { "api_timeout", "300" },
                            { "record_video", "false" },
                            { "record_network", "false" }
                        };

                        // UploadValues sends the collection as a form-encoded body; a non-success
                        // HTTP status surfaces as a WebException handled below.
                        var response = wc.UploadValues(postUrl, "POST", parameters);

                        var responseString = wc.Encoding.GetString(response);
                        // The body is parsed with the ServiceStack serializer; a body that is not
                        // valid JSON fails here with a non-web exception that the catch below does
                        // not handle.
                        var jsonResult = JsonSerializer.DeserializeFromString<LiveTest>(responseString);

                        var result = _mapper.Map<LiveTest, CBTLiveTestResponse>(jsonResult);
                        return result;
                    }
                }
                catch (WebException e)
                {
                    // Only the message text is carried into the new exception, so callers see the
                    // service's error as a plain Exception.
                    throw new Exception($"The CrossBrowserTesting service returned the following error: '{e.Message}'.");
                }
            });
        }

        /// <summary>
        /// Stops a session by id, using the same department lookup and credentials as Post but with
        /// no user-agent header.
        /// </summary>
        public void Delete(CBTLiveTestDeleteRequest request)
        {
            this.ExecuteRequest(request, r =>
            {
                //GET THE INTEGRATION CONFIG
                var integration = this._integrationManager.GetCollection(x => x.IntegrationType == CBTIntegrationType && x.DeptId == this._requestContext.DeptId).FirstOrDefault();
                if (integration == null)
                {
                    throw new NotFoundException("Integration with CrossBrowserTesting is disabled.");
                }

                // The session id from the request becomes the last path segment, e.g. id 42 gives
                // the service URL followed by livetests/42.
                string deleteUrl = $"{integration.ServiceURL}livetests/{r.Id}";

                var password = _encryptStrategy.Decrypt(integration.Password);
                var encode = Convert.ToBase64String(Encoding.GetEncoding("ISO-8859-1").GetBytes(integration.Login + ":" + password));

                try
                {
                    using (var wc = new WebClient())
                    {
                        wc.Headers[HttpRequestHeader.Authorization] = "Basic " + encode;

                        var parameters = new NameValueCollection
                        {
                            { "format", "json" }
                        };

                        // The format field travels as a form body on a DELETE; finishing without a
                        // WebException counts as success, and nothing is returned.
                        var response = wc.UploadValues(deleteUrl, "DELETE", parameters);
                    }
                }
                catch (WebException e)
                {
                    throw new Exception($"The CrossBrowserTesting service returned the following error: '{e.Message}'.");
                }
            });
        }

        /// <summary>
        /// Reads one session by id and maps it to the same response type that Post returns.
        /// </summary>
        public CBTLiveTestResponse Get(CBTLiveTestGetRequest request)
        {
            return this.ExecuteRequest(request, r =>
            {
                //GET THE INTEGRATION CONFIG
                var integration = this._integrationManager.GetCollection(x => x.IntegrationType == CBTIntegrationType && x.DeptId == this._requestContext.DeptId).FirstOrDefault();
                if (integration == null)
                {
                    throw new NotFoundException("Integration with CrossBrowserTesting is disabled.");
                }

                string getUrl = $"{integration.ServiceURL}livetests/{r.Id}";

                var password = _encryptStrategy.Decrypt(integration.Password);
                var encode = Convert.ToBase64String(Encoding.GetEncoding("ISO-8859-1").GetBytes(integration.Login + ":" + password));

                try
                {
                    using (var wc = new WebClient())
                    {
                        wc.Headers[HttpRequestHeader.Authorization] = "Basic " + encode;

                        wc.Headers.Add("user-agent", "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; .NET CLR 1.0.3705;)");

                        // A plain GET with no form body; the id is carried only in the path.
                        var responseString = wc.DownloadString(getUrl);
                        var jsonResult = JsonSerializer.DeserializeFromString<LiveTest>(responseString);

                        var result = _mapper.Map<LiveTest, CBTLiveTestResponse>(jsonResult);
                        return result;
                    }
                }
                catch (WebException e)
                {
                    throw new Exception($"The CrossBrowserTesting service returned the following error: '{e.Message}'.");
                }
            });
        }

        /// <summary>
        /// Returns an empty string unless all three inputs are non-blank, otherwise operating
        /// system and browser API names and the unchanged resolution joined by pipes, e.g. API
        /// names A and B with resolution 1024x768 give A|B|1024x768.
        /// </summary>
        private string GetBrowserParam(string operatingSystem, string browser, string resolution)
        {
            var browserParam = string.Empty;
            if (!string.IsNullOrWhiteSpace(operatingSystem) && !string.IsNullOrWhiteSpace(browser) && !string.IsNullOrWhiteSpace(resolution))
            {
                var osApiName = GetOperatingSystemApiName(operatingSystem);

                var browserApiName = GetBrowserApiName(operatingSystem, browser);

                // Lookups run in the order operating system, browser, resolution, so the first
                // unknown value decides which error is thrown.
                CheckResolution(operatingSystem, resolution);

                browserParam = $"{osApiName}|{browserApiName}|{resolution}";
            }
            return browserParam;
        }

        private string GetOperatingSystemApiName(string operatingSystem)
        {
            if (string.IsNullOrWhiteSpace(operatingSystem))
            {
                return operatingSystem;
            }

            // Names must match exactly and case-sensitively; when several entries share a name,
            // the first one's API name is used.
            var currentOs = this._cbtParametersManager.GetOperatingSystems(null).FirstOrDefault(x => x.Name == operatingSystem);
            if (currentOs == null)
            {
                throw new ArgumentException($"CrossBrowserTesting services do not provide the '{operatingSystem}' operating system.");
            }

            return currentOs.ApiName;
        }

        /// <summary>
        /// Browsers are looked up by the operating system's display name rather than its API name,
        /// and a blank argument comes back unchanged.
        /// </summary>
        private string GetBrowserApiName(string operatingSystem, string browserName)
        {
            if (string.IsNullOrWhiteSpace(operatingSystem))
            {
                return browserName;
            }

            if (string.IsNullOrWhiteSpace(browserName))
            {
                return browserName;
            }

            // A browser known for another operating system is still rejected here, because the
            // list only holds browsers for this one.
            var currentBrowser = this._cbtParametersManager.GetBrowsersForOs(operatingSystem).FirstOrDefault(x => x.Name == browserName);
            if (currentBrowser == null)
            {
                throw new ArgumentException($"CrossBrowserTesting services do not support running {browserName} on {operatingSystem}.");
            }

            return currentBrowser.ApiName;
        }

        /// <summary>
        /// Only validates: it returns nothing and throws when the resolution name is not listed for
        /// the operating system, so the caller passes the resolution text on as given.
        /// </summary>
        private void CheckResolution(string operatingSystem, string resolution)
        {
            if (string.IsNullOrWhiteSpace(operatingSystem))
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(resolution))
            {
                return;
            }

            var resolutionExists = this._cbtParametersManager.GetResolutionsForOs(operatingSystem).Any(x => x.Name == resolution);
            if (!resolutionExists)
            {
                throw new ArgumentException($"CrossBrowserTesting services do not support the resolution of '{resolution}' on the '{operatingSystem}' operating system.");
            }
        }
    }
}
