/*
 * Flattened view of one issue: linked records such as versions, components, links and attachments
 * are held as numeric ids, people as email strings and dates as unparsed strings. Counters and
 * time fields are non-nullable numbers, so any that are never set read as 0. Custom field values
 * live in a dictionary keyed by long id with untyped object values that callers must cast.
 */
using ServiceStack;
using System;
using System.Collections.Generic;
using ServiceStack.DataAnnotations;
using ServiceStack.ServiceInterface;
using qac = TorbeTo.Common.Settings;

namespace evsaRio.Jira.DTO.JiraServer
{
    public class IssueDTO : PluginDTOBase
    {
        public string Project { get; set; } // Key.
        public string IssueKey { get; set; }
        public string Summary { get; set; }
        public string IssueType { get; set; } // Id.
        public string Status { get; set; } // Id.
        public string Priority { get; set; } // Id.
        public string Resolution { get; set; } // Id.
        public string Assignee { get; set; } // email.
        public string Reporter { get; set; } // email.
        public string Creator { get; set; } // email.
        /// <summary>
        /// Every date here stays a string, so parsing and format checks fall to the code that reads
        /// it.
        /// </summary>
        public string Created { get; set; }
        public string LastViewed { get; set; }
        public string Updated { get; set; }
        public string ResolutionDate { get; set; }
        public long[] Versions { get; set; }
        public long[] FixVersions { get; set; }
        public long[] Components { get; set; }
        public string DueDate { get; set; }
        public long Votes { get; set; }
        public long Watches { get; set; }
        public long TimeOriginalEstimate { get; set; }
        public long TimeEstimate { get; set; }
        public long Timespent { get; set; }
        public double WorkRatio { get; set; }
        /// <summary>
        /// Subtasks are strings, unlike the neighbouring id arrays, which are longs.
        /// </summary>
        public string[] SubTasks { get; set; }
        public long[] IssueLinks { get; set; }
        public string Environment { get; set; }
        public string Description { get; set; }
        public long Security { get; set; } // Id, 0 means no security restrictions.
        public double Progress { get; set; }
        public double AggregateProgress { get; set; }
        public long AggregateTimeSpent { get; set; }
        public long AggregateTimeEstimate { get; set; }
        public long AggregateTimeOriginalEstimate { get; set; }
        public IEnumerable<string> Labels { get; set; }
        public IDictionary<long, object> CustomFieldValues { get; set; }
        // Attachments
        public long[] Attachments { get; set; } // Attachment ids.

        public bool Editable { get; set; }
        public bool Subtask { get; set; } // Is it a subtask.

        /// <summary>
        /// Id is the numeric identity, kept apart from the text IssueKey above.
        /// </summary>
        public long Id { get; set; } // Id.
    }
}
