namespace evsaRio.Models.Constants
{
    /// <summary>
    /// Which way a queued item travels. The other names are synonyms used by different callers:
    /// "Dev" is the tracker side, "Outgoing" leaves the product.
    /// </summary>
    public enum DirectionEnum
    {
        Undefined = 0,

        QacToJira = 1,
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
