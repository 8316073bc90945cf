namespace evsaRio.Models.Constants
{
    /// <summary>
    /// Which way a queued item travels. The other names are synonyms used by different callers:
    /// "Dev" is the tracker side, "Outgoing" leaves the product.
    /// </summary>
    public enum DirectionEnum
    {
        QacToJira = 1,
        // A product change from the notification hub (PerConnectProcessor) leaves the product: it goes to Jira.
        Undefined = QacToJira,
        QACToJira = QacToJira,
        ToJiraCloud = QacToJira,
        FromDev = QacToJira,
        Outgoing = QacToJira,

        JiraToQac = 2,
        JiraToQAC = JiraToQac,
        FromJira = JiraToQac,
        ToDev = JiraToQac,
        Incoming = JiraToQac
    }
}
