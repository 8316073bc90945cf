using ServiceStack.ServiceClient.Web;

namespace ralbeRio.Service.Contracts
{
    /// <summary>
    /// Gives a JSON client pointed at the connector's web hook address; implemented by
    /// ralbeRio.Service.Common.JiraConnectorClient.
    /// </summary>
    public interface IJiraConnectorClient
    {
        JsonServiceClient GetJsonClient();
    }
}
