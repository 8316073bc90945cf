namespace evsaRio.Jira.DTO.JiraRest
{
	/// <summary>
	/// Option of a select field; a cascading select carries its chosen child option.
	/// </summary>
	public class LookupDTO
	{
		public string self { get; set; }
		public string id { get; set; }
		public string value { get; set; }
		public LookupDTOChild child { get; set; }

		/// <summary>
		/// Child option of a cascading select.
		/// </summary>
		public class LookupDTOChild
		{
			public string self { get; set; }
			public string id { get; set; }
			public string value { get; set; }
		}
	}
}
