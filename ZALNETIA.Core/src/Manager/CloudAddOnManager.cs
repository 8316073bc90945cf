/*
 * Creates or updates a cloud add-on record identified by its BaseUrl and Key pair, and on update
 * pushes its client key into the matching integration. A new record gets a fresh Guid and is
 * added. An existing one keeps its Id, fills any null secret fields from the stored record and is
 * updated; then the integration type titled by a fixed constant is looked up, and an integration
 * with the same URL and that type has its Password set to the client key. Before that integration
 * update the shared request context is given the integration's DeptId and a UserId of 0, and those
 * values are not restored afterwards.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager
{
    public class CloudAddOnManager : ManagerDecoratorBase<CloudAddOn, Guid>, ICloudAddOnManager
    {
        private readonly IIntegrationTypeManager _integrationTypeManager;
        private readonly IIntegrationManager _integrationManager;
        private readonly ILorbevelRequestContext _lorbevelRequestContext;
        private readonly ILogger _logger;

        public CloudAddOnManager(
            IManagerContract<CloudAddOn, Guid> baseManager, 
            IIntegrationManager integrationManager, 
            IIntegrationTypeManager integrationTypeManager, 
            ILorbevelRequestContext lorbevelRequestContext, 
            ILogManager logManager) : base(baseManager)
        {
            _integrationManager = integrationManager;
            _integrationTypeManager = integrationTypeManager;
            _lorbevelRequestContext = lorbevelRequestContext;
            _logger = logManager.GetLogger(nameof(CloudAddOnManager));
        }

        protected override Expression<Func<CloudAddOn, bool>> Filter { get; }

        public void AddOrUpdate(CloudAddOn cloudAddOn)
        {
            // Whitespace-only values are rejected as well as null and empty, since both fields
            // form the lookup key below.
            if (string.IsNullOrWhiteSpace(cloudAddOn.BaseUrl))
                throw new ArgumentException("BaseURL should not be null or empty.");

            if (string.IsNullOrWhiteSpace(cloudAddOn.Key))
                throw new ArgumentException("Key should not be null or empty.");

            var baseUrl = cloudAddOn.BaseUrl;
            var key = cloudAddOn.Key;

            // Matching needs both fields equal; if several rows match, only the first returned is
            // used.
            var existingCloudAddOn = GetCollection(ca => ca.BaseUrl == baseUrl && ca.Key == key).FirstOrDefault();
            if (existingCloudAddOn == null) // Add
            {
                _logger.Info($"Handling Cloud AddOn add request for Jira Cloud instance '{baseUrl}'");

                // Any Id sent by the caller is replaced, so a new record always gets a fresh Guid.
                cloudAddOn.Id = Guid.NewGuid();
                Add(cloudAddOn);

                _logger.Info($"Added Cloud AddOn info for Jira Cloud instance '{baseUrl}'");
            }
            else // Update
            {
                _logger.Info($"Handling Cloud AddOn update request for Jira Cloud instance '{baseUrl}'");

                cloudAddOn.Id = existingCloudAddOn.Id;
                // Only null falls back to the stored value; an empty string sent by the caller
                // overwrites it.
                cloudAddOn.SharedSecret = cloudAddOn.SharedSecret ?? existingCloudAddOn.SharedSecret;
                cloudAddOn.OAuthClientId = cloudAddOn.OAuthClientId ?? existingCloudAddOn.OAuthClientId;
                cloudAddOn.ClientKey = cloudAddOn.ClientKey ?? existingCloudAddOn.ClientKey;

                Update(cloudAddOn);

                _logger.Info($"Updated Cloud AddOn info for Jira Cloud instance '{baseUrl}'");

                const string integrationTypeTitle = "JiraCloud";

                var integrationType =
                    _integrationTypeManager.GetCollection(it => it.Title == integrationTypeTitle)
                        .FirstOrDefault();

                // The add-on update above is already saved when this logs and returns, so a
                // missing type leaves integrations untouched.
                if (integrationType == null)
                {
                    _logger.Error($"Integration Type '{integrationTypeTitle}' not found");
                    return;
                }

                var jiraCloudIntegrationTypeId = integrationType.Id;

                var existingIntegration =
                    _integrationManager.GetCollection(i => i.URL == baseUrl && i.TypeId == jiraCloudIntegrationTypeId)
                        .FirstOrDefault();

                // If the integration is not null, we need to update the integration record as well
                if (existingIntegration != null)
                {
                    // After the merge above this may be the stored client key when the request
                    // sent none.
                    existingIntegration.Password = cloudAddOn.ClientKey;

                    // These writes to the shared request context take effect for the integration
                    // update and remain on the context after this method ends.
                    _lorbevelRequestContext.DeptId = existingIntegration.DeptId;
                    _lorbevelRequestContext.UserId = 0;

                    _integrationManager.Update(existingIntegration);

                    _logger.Info($"Updated Integration info for Jira Cloud instance '{baseUrl}'");
                }
            }
        }
    }
}
