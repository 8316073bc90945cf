/*
 * Pushes lead data to the Marketo REST API and reads it back: it creates or updates leads,
 * triggers campaigns for lead ids, and fetches leads by email. Each public method first removes
 * duplicates or materializes its input, then cuts it into fixed-size pages with RepeatAction. For
 * each page it builds a RestSharp request and sends it through ExecuteRequest. ExecuteRequest
 * creates the REST client and the access token on first use and keeps them in fields, so every
 * later call shares them. It attaches the token to each request and retries once with a new token
 * when Marketo reports only token errors.
 */
using BatchJobs.UsageStatisticsToMarketo.Interfaces;
using BatchJobs.UsageStatisticsToMarketo.Interfaces.RequestDTO;
using BatchJobs.UsageStatisticsToMarketo.Interfaces.ResponseDTO;
using ZALNETIA.Common.Domain;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using qacServiceManager.Logger.Inteface;

namespace BatchJobs.UsageStatisticsToMarketo.Implementations
{
	public class MarketoRestManager : IMarketoRestManager
	{
		private readonly IMarketoConnectionFactory _marketoConnectionFactory;
		private readonly INLogger _logger;
		/// <summary>
		/// Stays null until the first ExecuteRequest call, which builds it from _marketoHost; after
		/// that it is reused.
		/// </summary>
		private IRestClient _restClient;

		private readonly string _marketoHost;
		private readonly string _clientId;
		private readonly string _clientSecret;

		/// <summary>
		/// TokenExpire is never checked here. The token is dropped and fetched again only when a
		/// response carries error 601 or 602.
		/// </summary>
		private MarketoAccessToken _token;

		/// <summary>
		/// These are the Marketo error codes that make ExecuteRequest fetch a new token and send
		/// the request again.
		/// </summary>
		private enum ErrorCodes
		{
			AccessTokenInvalid = 601,
			AccessTokenExpired = 602
		}

		/// <summary>
		/// Page sizes passed to RepeatAction. For example, 650 leads are sent as pages of 300, 300
		/// and 50.
		/// </summary>
		private const int MaxLeadsInUpdateCall = 300;
		private const int MaxLeadsInRequestCampaign = 100;
		private const int MaxLeadsInGetLeads = 20;

		public MarketoRestManager(IMarketoConnectionFactory marketoConnectionFactory, INLogger logger, string marketoHost, string clientId, string clientSecret)
		{
			_marketoConnectionFactory = marketoConnectionFactory;
			_logger = logger;
			_marketoHost = marketoHost;
			_clientId = clientId;
			_clientSecret = clientSecret;
		}

		/// <summary>
		/// Returns a new T() when the body cannot be deserialized, so callers see a null result
		/// rather than an exception. For any other failed response it logs the errors and still
		/// returns the data, with success set to false.
		/// </summary>
		private T ExecuteRequest<T>(IRestRequest request)
			where T : IResponseBase, new()
		{
			bool requestAccessToken = false;

			#region REST Client

			if (_restClient == null)
			{
				_logger.LogDebug("Trying to create rest client for host '{0}'", _marketoHost);

				Uri uri;
				// The host is checked before the client is built. A string that cannot form a URI
				// stops the request with an exception.
				if (Uri.TryCreate(_marketoHost, UriKind.RelativeOrAbsolute, out uri))
				{
					_restClient = _marketoConnectionFactory.GetRestClient(new Uri(_marketoHost, UriKind.RelativeOrAbsolute));
				}
				else
				{
					throw new Exception($"Unable to create URI for marketo using given host: '{_marketoHost}'");
				}
			}

			#endregion

			#region Token

			if (_token == null)
			{
				_logger.LogDebug("Trying to get access token...");

				// Records that the token was fetched during this call. A token error on a
				// brand-new token is then logged and returned instead of being retried again.
				requestAccessToken = true;

				_token = _marketoConnectionFactory.GetAccessToken(new Uri(_marketoHost), _clientId, _clientSecret);

				_logger.LogDebug("Token received. Expires: '{0}'", _token.TokenExpire.ToString());
			}

			var existingToken = request.Parameters.FirstOrDefault(x => x.Name == "access_token");
			if (existingToken != null)
			{
				request.Parameters.Remove(existingToken);
			}

			request.AddParameter("access_token", _token.AccessToken, ParameterType.QueryString);

			#endregion

			#region Request

			_logger.LogDebug("Executing request for resource: '{0}'", request.Resource);

			var response = _restClient.Execute<T>(request);

			if (response.Data == null)
			{
				_logger.LogDebug("Unable to deserialize response: '{0}'", response.Content);

				return new T();
			}

			var data = response.Data;

			if (!data.success)
			{
				// The request is retried only when every error is a token error. All returns true
				// for an empty list, so a failed response with no errors also qualifies.
				if (data.errors.All(x => x.code == (int) ErrorCodes.AccessTokenExpired ||
				                         x.code == (int) ErrorCodes.AccessTokenInvalid)
				    && !requestAccessToken)
				{
					_logger.LogDebug("Token seems to be expired or became invalid. Trying to request new token.");

					_token = null;

					// The recursive call finds _token null, so it sets requestAccessToken and
					// allows at most one refresh per request.
					return ExecuteRequest<T>(request);
				}


				// Builds one line per error. For example, code 1003 becomes "[1003] message"
				// followed by a newline.
				var errors = data.errors.Aggregate(string.Empty, (current, error) => current + $"[{error.code}] {error.message}" + Environment.NewLine);

				_logger.LogDebug("Following error occurred during request: '{0}'", errors);
			}

			return response.Data;

			#endregion
		}

		/// <summary>
		/// Returns the Marketo ids of all leads the API accepted, collected across every page. Ids
		/// of 0 are left out.
		/// </summary>
		public IEnumerable<int> CreateOrUpdateLeads(IEnumerable<Lead> leads, LeadAction action)
		{
			int pageCount = 1;
			// Turns the input into a list once, so that counting and paging do not enumerate a
			// lazy source more than once.
			IList<Lead> leadsList = leads as IList<Lead> ?? leads.ToList();
			List<int> result = new List<int>();

			_logger.LogDebug("CreateOrUpdateLeads: {0} leads, action {1}", leadsList.Count(), action);

			leadsList.RepeatAction(p =>
			{
				_logger.LogDebug("CreateOrUpdateLeads page {2}: {0} leads, action {1}", p.Count(), action, pageCount++);

				#region Validation

				if (p.Count() > MaxLeadsInUpdateCall)
				{
					throw new Exception($"You can update a maximum of {MaxLeadsInUpdateCall} leads with a single API call");
				}

				#endregion

				#region Build

				string actionString;
				// Any LeadAction value that is not listed falls back to updateOnly.
				switch (action)
				{
					case LeadAction.Create:
						actionString = "createOnly";
						break;
					case LeadAction.Update:
						actionString = "updateOnly";
						break;
					case LeadAction.CreateOrUpdate:
						actionString = "createOrUpdate";
						break;
					default:
						actionString = "updateOnly";
						break;
				}

				_logger.LogDebug("Request action: {0}", actionString);

				RequestUpdateLeads requestData = new RequestUpdateLeads
				                                 {
					                                 action = actionString,
					                                 input = p.Select(x =>
					                                                  {
						                                                  // Email is always sent as the lead key. Each usage
						                                                  // or date field is added only when it has a value,
						                                                  // so empty fields are not sent.
						                                                  var lead = new Dictionary<string, object> {{"Email", x.Email}};

						                                                  if (x.RecentUsageCount.HasValue)
						                                                  {
							                                                  lead.Add("QAComplete_Recent_Usage__c",
							                                                           x.RecentUsageCount);
						                                                  }

						                                                  if (x.LifetimeUsageCount.HasValue)
						                                                  {
							                                                  lead.Add("QAComplete_Lifetime_Usage__c",
							                                                           x.LifetimeUsageCount);
						                                                  }

						                                                  if (x.TrialActivationDate.HasValue)
						                                                  {
							                                                  lead.Add(
								                                                  "QAComplete_Trial_Activation_Date__c",
								                                                  x.TrialActivationDate.Value.ToString("yyyy-MM-ddTHH:mm:sszzz"));
						                                                  }

						                                                  return lead;
					                                                  }).ToArray()
				                                 };

				#endregion

				#region Request

				_logger.LogDebug("Creating POST request to leads.json");

				RestRequest request = new RestRequest("leads.json", Method.POST) {RequestFormat = DataFormat.Json};
				request.AddBody(requestData);

				Response<CreateUpdateLeadsResponse> response = ExecuteRequest<Response<CreateUpdateLeadsResponse>>(request);

				if (response.result != null)
				{
					_logger.LogDebug("Response contained {0} records", response.result.Count);

					// Each result is paired with the input at the same index. The log reads the
					// email of a skipped lead from that position.
					for (int index = 0; index < response.result.Count; index++)
					{
						if (response.result[index].status == "skipped")
						{
							_logger.LogDebug("Lead '{0}' was skipped. Reason: {1}", requestData.input[index]["Email"], response.result[index].reasons.Aggregate(string.Empty, (current, reason) => current + reason.message + Environment.NewLine));
						}
					}

					// Results without an id (value 0) are dropped from the returned list.
					result.AddRange(response.result.Where(r => r.id != 0).Select(r => r.id));
				}

				#endregion
			}, MaxLeadsInUpdateCall);

			return result;
		}

		/// <summary>
		/// Removes duplicate ids, then triggers the campaign for up to 100 leads per call. Apart
		/// from what ExecuteRequest logs, the response is ignored.
		/// </summary>
		public void RequestCampaign(IEnumerable<int> leadIds, int campaignId)
		{
			int pageCount = 1;
			List<int> leadIdsList = leadIds.Distinct().ToList();

			_logger.LogDebug("RequestCampaign: {0} leads, campaign id: {2}. {1} unique leads.", leadIds.Count(), leadIdsList.Count(), campaignId);

			leadIdsList.RepeatAction(p =>
			{
				_logger.LogDebug("RequestCampaign page {2}: {0} leads, campaign id: {1}", p.Count(), campaignId, pageCount++);

				var requestData = new RequestCampaign
				                  {
					                  input = new RequestCampaignInputData
					                          {
						                          leads = p.Select(x => new RequestCampaignLead {id = x}).ToList()
					                          }
				                  };

				RestRequest request = new RestRequest("campaigns/{id}/trigger.json", Method.POST) {RequestFormat = DataFormat.Json};
				
				// Fills the {id} placeholder in the resource path with the campaign id.
				request.AddUrlSegment("id", campaignId.ToString());
				request.AddBody(requestData);

				ExecuteRequest<ResponseBase>(request);
			}, MaxLeadsInRequestCampaign);
		}

		/// <summary>
		/// Removes duplicate emails and sends one GET per 20 emails as a comma-joined filter. For
		/// example, 45 emails take requests of 20, 20 and 5.
		/// </summary>
		public IEnumerable<ResponseGetLeads> GetLeadsByEmail(IEnumerable<string> emails)
		{
			int pageCount = 1;

			List<string> emailsList = emails.Distinct().ToList();

			List<ResponseGetLeads> result = new List<ResponseGetLeads>();

			_logger.LogDebug("GetLeadsByEmail: {0} emails. {1} unique emails.", emails.Count(), emailsList.Count());

			emailsList.RepeatAction(p =>
			{
				_logger.LogDebug("GetLeadsByEmail page {1}: {0} emails", p.Count(), pageCount++);

				RestRequest request = new RestRequest("leads.json", Method.GET);
				request.AddQueryParameter("filterType", "email");
				request.AddQueryParameter("filterValues", string.Join(",", p));
				request.AddQueryParameter("fields", "Email,FirstName,LastName,QAComplete_Recent_Usage__c,QAComplete_Trial_Activation_Date__c,QAComplete_Lifetime_Usage__c");

				var response = ExecuteRequest<Response<ResponseGetLeads>>(request);

				// The result is null when the response cannot be deserialized or reports an error;
				// that page then adds nothing.
				if (response.result != null)
				{
					result.AddRange(response.result);
				}

			}, MaxLeadsInGetLeads);

			return result;
		}
	}

	public static class PagingExtension
	{
		/// <summary>
		/// Takes a page, runs the action on it, then skips past it until nothing is left, so an
		/// empty sequence never calls the action. pageSize must be positive, because Skip(0) would
		/// never shrink the sequence. Each Skip is chained on the previous one, so the source is
		/// enumerated again on every pass.
		/// </summary>
		public static void RepeatAction<T>(this IEnumerable<T> p, Action<IEnumerable<T>> action, int pageSize)
		{
			while (p.Any())
			{
				var page = p.Take(pageSize);

				action.Invoke(page);

				p = p.Skip(pageSize);
			}
		}
	}
}
