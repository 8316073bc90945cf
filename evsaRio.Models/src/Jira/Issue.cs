/*
 * Holds one tracker issue as plain values. Related items are not nested objects but keys, ids or
 * e-mails, and times are kept as text. Counts and time amounts are longs, while progress and work
 * ratio are doubles.
 */
using System.Collections.Generic;

namespace evsaRio.Models.Jira
{
    /// <summary>
    /// A tracker issue; references to other items are kept as keys, ids or e-mails.
    /// </summary>
    public class Issue
    {
        public long Id { get; set; }
        public string Project { get; set; } // Key.
        public string IssueKey { get; set; }
        public string Summary { get; set; }
        public string IssueType { get; set; } // Id.
        public string Status { get; set; } // Id.
        public string Priority { get; set; } // Id.
        public string Resolution { get; set; } // Id.
        public string Assignee { get; set; } // e-mail or account id.
        public string Reporter { get; set; }
        public string Creator { get; set; }
        /// <summary>
        /// Created, LastViewed, Updated, ResolutionDate and DueDate stay strings, so no parsing or
        /// time zone conversion happens in this class.
        /// </summary>
        public string Created { get; set; }
        public string LastViewed { get; set; }
        public string Updated { get; set; }
        public string ResolutionDate { get; set; }
        /// <summary>
        /// Versions, FixVersions, Components and IssueLinks hold numeric ids, while SubTasks holds
        /// strings.
        /// </summary>
        public long[] Versions { get; set; }
        public long[] FixVersions { get; set; }
        public long[] Components { get; set; }
        public string DueDate { get; set; }
        public long Votes { get; set; }
        public long Watches { get; set; }
        public long TimeOriginalEstimate { get; set; }
        public long TimeEstimate { get; set; }
        public long Timespent { get; set; }
        /// <summary>
        /// WorkRatio and both progress values are doubles, and the time amounts beside them are
        /// longs.
        /// </summary>
        public double WorkRatio { get; set; }
        public string[] SubTasks { get; set; }
        public long[] IssueLinks { get; set; }
        public string Environment { get; set; }
        public string Description { get; set; }
        public long Security { get; set; } // Id, 0 means no restriction.
        public double Progress { get; set; }
        public double AggregateProgress { get; set; }
        public long AggregateTimeSpent { get; set; }
        public long AggregateTimeEstimate { get; set; }
        public long AggregateTimeOriginalEstimate { get; set; }
        public IEnumerable<string> Labels { get; set; }
        public IDictionary<long, object> CustomFieldValues { get; set; } // By custom field id.
        public long[] Attachments { get; set; } // Attachment ids.
        public bool Editable { get; set; }
        public bool Subtask { get; set; }
    }
}
