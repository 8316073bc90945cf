/*
 * Picks one integration connection provider from the set passed at construction by matching its
 * IntegrationType to the requested type with ordinal string equality. The first match in array
 * order wins, and an unknown type throws an Exception naming it.
 */
using System;
using System.Linq;
using ZALNETIA.Core.Contracts.Business.IntegrationConnection;

namespace ZALNETIA.Core.Business.IntegrationConnection
{
    public class IntegrationConnectionProviderFactory : IIntegrationConnectionProviderFactory
    {

		private readonly IIntegrationConnectionProvider[] _providers;

        public IntegrationConnectionProviderFactory(params IIntegrationConnectionProvider[] providers)
        {
            _providers = providers;
        }

        public IIntegrationConnectionProvider GetProvider(string integrationType)
		{
			var provider = _providers.FirstOrDefault(x => x.IntegrationType == integrationType);
			if (provider == null)
				throw new Exception(string.Format("The IntegrationConnection provider for the type '{0}' was not found", integrationType));
			return provider;
		}
    }
}
