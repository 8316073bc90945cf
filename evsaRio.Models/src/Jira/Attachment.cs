using System;

namespace evsaRio.Models.Jira
{
    /// <summary>
    /// File attached to an issue (the content is read separately).
    /// </summary>
    public class Attachment
    {
        public int Id { get; set; }
        public string IssueKey { get; set; }
        public string AuthorEmail { get; set; }
        public string Filename { get; set; }
        public long Filesize { get; set; }
        public string Mimetype { get; set; }
        public DateTimeOffset Created { get; set; }
    }
}
