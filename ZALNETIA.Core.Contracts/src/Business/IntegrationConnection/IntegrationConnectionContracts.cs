/*
 * Contracts for checking integration connections: a factory picks a provider by its integration
 * type string, and each provider reports the parameter type it expects and checks a connection
 * with those parameters.
 */
using System;

namespace ZALNETIA.Core.Contracts.Business.IntegrationConnection
{
    public interface IConnectionParams
    {
        string URL { get; set; }

        string Login { get; set; }

        string Password { get; set; }
    }

    public interface IIntegrationConnectionProvider
    {
        string IntegrationType { get; }

        bool CheckConnection(IConnectionParams connectionParams);

        Type GetConnectionParamType();
    }

    public interface IIntegrationConnectionProviderFactory
    {
        IIntegrationConnectionProvider GetProvider(string integrationType);
    }
}
