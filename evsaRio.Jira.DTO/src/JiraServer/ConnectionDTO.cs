/*
 * Connection settings built on PluginDTOBase: a GUID, title, URL, filter, an array of Fields
 * strings, a template and an active flag.
 */
namespace evsaRio.Jira.DTO.JiraServer
{
    using evsaRio.Jira.DTO.CloudAddOn;
	using evsaRio.Jira.DTO.JiraRest.Requests;

	public class ConnectionDTO : PluginDTOBase
	{
		public string GUID { get; set; }
		public string Title { get; set; }
        public string Url { get; set; }
		public string Filter { get; set; }
		public string[] Fields { get; set; }
		public bool Active { get; set; }
		public string Template { get; set; }


	}

}
