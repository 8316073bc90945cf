namespace ZALNETIA.Common.Domain.Connector.Constants
{
    /// <summary>
    /// Direction items are connected in; Both means two-way.
    /// </summary>
    public enum ConnectDirectionEnum
    {
        QacToJira,

        JiraToQac,

        Both,

        // Direction given to new connections (stored as its number, 3)
        DataSourceToTarget
    }
}
