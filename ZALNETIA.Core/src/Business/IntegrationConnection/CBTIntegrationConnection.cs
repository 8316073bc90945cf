/*
 * CheckConnection accepts only the CBTIntegrationConnectionParams type that GetConnectionParamType
 * reports. It sends one authenticated GET and treats the absence of a WebException as success,
 * discarding the response body. Only WebException is caught, so other exceptions reach the caller.
 */
using System;
using System.Net;
using System.Text;
using ZALNETIA.Core.Contracts.Business.IntegrationConnection;

namespace ZALNETIA.Core.Business.IntegrationConnection
{
    public class CBTIntegrationConnectionParams : IConnectionParams
    {
        public string URL { get; set; }
        public string Login { get; set; }
        public string Password { get; set; }
    }

    /// <summary>
    /// CrossBrowserTesting: the login and its key are checked by reading the account's live tests
    /// at the service URL, which ends with a slash as CBTLiveTestsService expects.
    /// </summary>
    public class CBTIntegrationConnection : IIntegrationConnectionProvider
    {
        public string IntegrationType => "CrossBrowserTesting";

        public bool CheckConnection(IConnectionParams connectionParams)
        {
            // as gives null for any other params type, and ?. turns that into false instead of a
            // NullReferenceException.
            var cbtConnectionParams = connectionParams as CBTIntegrationConnectionParams;

            if (string.IsNullOrWhiteSpace(cbtConnectionParams?.URL)
                || string.IsNullOrWhiteSpace(cbtConnectionParams.Login)
                || string.IsNullOrWhiteSpace(cbtConnectionParams.Password))
            {
                return false;
            }

            try
            {
                using (var wc = new WebClient())
                {
                    // HTTP Basic scheme: login "a" and password "b" give "a:b", encoded as "YTpi".
                    wc.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(
                        Encoding.GetEncoding("ISO-8859-1").GetBytes(cbtConnectionParams.Login + ":" + cbtConnectionParams.Password));
                    // The URL is joined without a separator, so one ending in "/api/" yields
                    // "…/api/livetests"; WebClient throws WebException on an error status.
                    wc.DownloadString($"{cbtConnectionParams.URL}livetests");
                }
                return true;
            }
            catch (WebException)
            {
                return false;
            }
        }

        public Type GetConnectionParamType() => typeof(CBTIntegrationConnectionParams);
    }
}
