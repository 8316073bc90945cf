namespace evsaRio.Models.Jira
{
    /// <summary>
    /// A connect as the tracker side stores it, keyed by the connect's GUID.
    /// </summary>
    public class ConnectionInfo
    {
        public string GUID { get; set; }
        public string Title { get; set; }
        public string Url { get; set; }
        public string Filter { get; set; }
        public string[] Fields { get; set; } // Field ids sent with the issues of this connect.
        public bool Active { get; set; }
        public string Template { get; set; } // Link template back to the product (JSON text).
    }
}
