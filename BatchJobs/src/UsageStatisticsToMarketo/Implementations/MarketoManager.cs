/*
 * Turns batches of domain leads into Marketo lead writes, and for trial and lifetime-usage batches
 * also requests a campaign for the written leads. Each public method turns its input into a list
 * once, logs the count, and then hands the work to the rest manager. Only AddMissedLeads uses
 * LeadAction.Create; the rest use Update. IncrementLifetimeUsage reads the current counts from
 * Marketo by email, adds one, and goes through UpdateLifetimeUsage, so the usage campaign also
 * runs for those leads. Both campaign ids are fixed at construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BatchJobs.UsageStatisticsToMarketo.Interfaces;
using qacServiceManager.Logger.Inteface;
using ZALNETIA.Common.Domain;

namespace BatchJobs.UsageStatisticsToMarketo.Implementations
{
    public class MarketoManager : IMarketoManager
    {
        private readonly IMarketoRestManager _marketoRestManager;
        private readonly INLogger _logger;

        /// <summary>
        /// Used only by UpdateTrialActivations.
        /// </summary>
        private readonly int _trialCampaignId;
        /// <summary>
        /// Used by UpdateLifetimeUsage, and therefore also by IncrementLifetimeUsage.
        /// </summary>
        private readonly int _usageCampaignId;

        public MarketoManager(IMarketoRestManager marketoRestManager, INLogger logger, int trialCampaignId, int usageCampaignId)
        {
            _marketoRestManager = marketoRestManager;

            _trialCampaignId = trialCampaignId;
            _usageCampaignId = usageCampaignId;

            _logger = logger;
        }

        public void UpdateTrialActivations(IEnumerable<Lead> leads)
        {
            // An input that is already an IList is reused, and any other sequence is enumerated
            // once, so the count and the write both see the same items; a null input throws from
            // ToList.
            var leadsList = leads as IList<Lead> ?? leads.ToList();
            _logger.LogDebug("[Marketo][UpdateTrialActivations] Got {0} leads to process", leadsList.Count());
            var marketoLeadsId = _marketoRestManager.CreateOrUpdateLeads(leadsList, LeadAction.Update);
            _logger.LogDebug("[Marketo][UpdateTrialActivations] Updating campaign with id {0}", _trialCampaignId);
            // The campaign request takes the ids returned by the write, so it must come after it.
            _marketoRestManager.RequestCampaign(marketoLeadsId, _trialCampaignId);
        }

        public void UpdateLifetimeUsage(IEnumerable<Lead> leads)
        {
            var leadsList = leads as IList<Lead> ?? leads.ToList();
            _logger.LogDebug("[Marketo][UpdateLifetimeUsage] Got {0} leads to process", leadsList.Count());
            var marketoLeadsId = _marketoRestManager.CreateOrUpdateLeads(leadsList, LeadAction.Update);
            _logger.LogDebug("[Marketo][UpdateLifetimeUsage] Updating campaign with id {0}", _usageCampaignId);
            _marketoRestManager.RequestCampaign(marketoLeadsId, _usageCampaignId);
        }

        public void IncrementLifetimeUsage(IEnumerable<Lead> leads)
        {
            var leadsList = leads as IList<Lead> ?? leads.ToList();
            _logger.LogDebug("[Marketo][IncrementLifetimeUsage] Got {0} leads to process", leadsList.Count());
            // GetLeadsByEmail is called here, but the Select projection runs only when
            // UpdateLifetimeUsage builds its list. A stored count of 4 gives 5; a null count gives
            // null + 1 = null, which the ?? turns into 1. Each new Lead carries only Email and the
            // count.
            var marketoLeads = _marketoRestManager.GetLeadsByEmail(leadsList.Select(x => x.Email))
                .Select(x => new Lead
                {
                    Email = x.Email,
                    LifetimeUsageCount = (x.QAComplete_Lifetime_Usage__c + 1) ?? 1
                });

            _logger.LogDebug("[Marketo][IncrementLifetimeUsage] Calling update lifetime usage");
            UpdateLifetimeUsage(marketoLeads);
        }

        public void UpdateRecentUsage(IEnumerable<Lead> leads)
        {
            var leadsList = leads as IList<Lead> ?? leads.ToList();
            _logger.LogDebug("[Marketo][UpdateRecentUsage] Got {0} leads to process", leadsList.Count());
            // No campaign is requested for recent usage, and the returned ids are discarded.
            _marketoRestManager.CreateOrUpdateLeads(leadsList, LeadAction.Update);
        }

        public void AddMissedLeads(IEnumerable<Lead> leads)
        {
            var leadsList = leads as IList<Lead> ?? leads.ToList();
            _logger.LogDebug("[Marketo][AddMissedLeads] Got {0} leads to process", leadsList.Count());
            // Create is used here, unlike every other method in this class, which uses Update.
            _marketoRestManager.CreateOrUpdateLeads(leadsList, LeadAction.Create);
        }
    }
}
