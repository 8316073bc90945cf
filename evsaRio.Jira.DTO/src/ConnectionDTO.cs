/*
 * Describes one connection keyed by GUID, with its title, URL, filter text, an array of field
 * names and an Active switch, on the shared plugin base.
 */
using ServiceStack;
using ServiceStack.DataAnnotations;
using ServiceStack.ServiceInterface;
using qac = TorbeTo.Common.Settings;

namespace evsaRio.Jira.DTO
{
    public class ConnectionDTO : PluginDTOBase
    {
        public string GUID { get; set; }
        public string Title { get; set; }
        public string Url { get; set; }
        public string Filter { get; set; }
        public string[] Fields { get; set; }
        public bool Active { get; set; }
        public string Template { get; set; } // A string json of List<ConnectionTabDTO>.
    }
}
