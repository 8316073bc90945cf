/*
 * An attachment record built on PluginDTOBase, holding the issue key, the author's email, the file
 * name, its size, the MIME type and the creation time.
 */
namespace evsaRio.Jira.DTO.JiraServer
{
    using System;
    using evsaRio.Jira.DTO.CloudAddOn;

    public class AttachmentDTO : PluginDTOBase
	{
        public int Id { get; set; }
        public string IssueKey { get; set; }
        public string AuthorEmail { get; set; }
        public string  Filename {get ;set;}
        public long Filesize {get ;set;}
        public string Mimetype {get;set;}
        public DateTimeOffset Created {get ;set;}

	}	
}
