/*
 * Extends the connection-info provider with an add-on check for an Integration and lookup of its
 * AuthInfo; the factory takes no arguments.
 */
using evsaRio.Jira.DTO.CloudAddOn;
using ZALNETIA.Common.Domain;

namespace evsaRio.Jira.Contracts
{
    public interface IJiraCloudAddOnProvider : IConnectionInfoDataProvider
    {
        void VerifyAddOn(Integration integration);
        AuthInfo GetAuthInfo(Integration integration);
    }

    public interface IJiraCloudAddOnProviderFactory
    {
        IJiraCloudAddOnProvider CreateProvider();
    }
}
