/*
 * Builds RestSharp clients aimed at a Marketo instance's REST and OAuth paths, and gets an access
 * token with a client-credentials grant. GetEndpoint keeps only the scheme, host and any
 * non-default port of the given URI and appends a fixed path, so any path or query on the input is
 * dropped. GetAccessToken posts the credentials to the token resource, throws with the server's
 * error description on any status other than 200, and otherwise maps the reply onto
 * MarketoAccessToken.
 */
using System;
using AutoMapper;
using BatchJobs.UsageStatisticsToMarketo.Implementations.MappingProfiles;
using BatchJobs.UsageStatisticsToMarketo.Interfaces;
using BatchJobs.UsageStatisticsToMarketo.Interfaces.ResponseDTO;
using RestSharp;

namespace BatchJobs.UsageStatisticsToMarketo.Implementations
{
    public class MarketoConnectionFactory : IMarketoConnectionFactory
    {
        private const string RestEndpoint = "/rest/v1/";
        private const string OauthEndpoint = "/identity/oauth/";

        private string GetEndpoint(Uri marketoUri, string endpoint)
        {
            var uriPart = marketoUri.Scheme + "://" + marketoUri.Host + (marketoUri.IsDefaultPort ? "" : $":{marketoUri.Port}");
            return uriPart + endpoint;
        }

        public IRestClient GetRestClient(Uri marketoUri)
        {
            var client = new RestClient(GetEndpoint(marketoUri, RestEndpoint));
            return client;
        }

        public MarketoAccessToken GetAccessToken(Uri marketoUri, string clientId, string clientSecret)
        {
            var client = new RestClient(GetEndpoint(marketoUri, OauthEndpoint));
            var request = new RestRequest("token");
            request.AddParameter("grant_type", "client_credentials");
            request.AddParameter("client_id", clientId);
            request.AddParameter("client_secret", clientSecret);
            
            var response = client.Execute<TokenResponse>(request);
            // The error body is parsed a second time as ErrorResponse, because response.Data was
            // deserialized as TokenResponse.
            if(response.StatusCode != System.Net.HttpStatusCode.OK)
            {
                var errorResponse = new RestSharp.Serialization.Json.JsonDeserializer().Deserialize<ErrorResponse>(response);
                throw new Exception($"Unable to get access token for marketo: '{errorResponse.ErrorDescription}'");
            }

            // The mapper is configured again on every call, and AutoMapper copies properties by
            // matching name.
            var config = new MapperConfiguration(cfg => {
                cfg.CreateMap<TokenResponse, MarketoAccessToken>();
            });

            IMapper mapper = config.CreateMapper();
            return mapper.Map<MarketoAccessToken>(response.Data);
        }
    }
}
