/*
 * Contract that builds a RestSharp client for a Marketo URI and obtains an access token from
 * client credentials.
 */
using System;

using RestSharp;

namespace BatchJobs.UsageStatisticsToMarketo.Interfaces
{
	public interface IMarketoConnectionFactory
	{
		IRestClient GetRestClient(Uri marketoUri);

		MarketoAccessToken GetAccessToken(Uri marketoUri, string clientId, string clientSecret);
	}
}
