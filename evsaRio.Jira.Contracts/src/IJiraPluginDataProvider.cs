namespace evsaRio.Jira.Contracts
{
    /// <summary>
    /// Data provider of a tracker server with the connector plugin: issue data and the connects
    /// stored in the plugin.
    /// </summary>
    public interface IJiraPluginDataProvider : IJiraDataProvider, IConnectionInfoDataProvider
    {
    }
}
