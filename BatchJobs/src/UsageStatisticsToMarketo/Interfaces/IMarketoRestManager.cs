/*
 * Contract over Marketo REST calls: it creates or updates leads by LeadAction and returns integer
 * IDs, requests a campaign for integer lead IDs, and looks leads up by email.
 */
using System.Collections.Generic;

using BatchJobs.UsageStatisticsToMarketo.Interfaces.ResponseDTO;

using ZALNETIA.Common.Domain;

namespace BatchJobs.UsageStatisticsToMarketo.Interfaces
{
	public interface IMarketoRestManager
	{
		IEnumerable<int> CreateOrUpdateLeads(IEnumerable<Lead> leads, LeadAction action);

		void RequestCampaign(IEnumerable<int> leadIds, int campaignId);

		IEnumerable<ResponseGetLeads> GetLeadsByEmail(IEnumerable<string> emails);
	}
}
