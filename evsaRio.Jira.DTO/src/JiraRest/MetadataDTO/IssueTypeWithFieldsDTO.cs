/*
 * Adds per-field metadata, keyed by string, to an issue type. FieldsDictionary returns a new
 * dictionary copied from Fields, or null when Fields is null.
 */
namespace evsaRio.Jira.DTO.JiraRest.MetadataDTO
{
	using System.Collections.Generic;
	using System.Linq;

	public class IssueTypeWithFieldsDTO : IssueTypeBaseDTO
	{
		public Dictionary<string, FieldDTO> FieldsDictionary
		{
			get
			{
				return Fields?.ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
			}
		}
		public Dictionary<string, FieldDTO> Fields { get; set; }
	}
}
