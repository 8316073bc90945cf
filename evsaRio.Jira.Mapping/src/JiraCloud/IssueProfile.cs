/*
 * Configures AutoMapper conversions in both directions between the stored issue model and the Jira
 * REST issue DTO. Mapping to the DTO copies the key and lets AutoMapper fill same-named members by
 * convention, while every nested REST object is left unset. Mapping back flattens each nested
 * object to one id, key, percent or count, and turns id lists into long arrays through
 * StringToLong.
 */
using System;
using System.Linq;
using AutoMapper;
using evsaRio.Jira.DTO.JiraRest;

namespace evsaRio.Jira.Mapping.JiraCloud
{
    public class IssueProfile : Profile
    {
        public IssueProfile()
        {
            // Each nested REST member is ignored so that AutoMapper configuration validation
            // passes. Only Key is set explicitly, taken from IssueKey.
            CreateMap<Models.Jira.Issue, IssueDTO>()
                .ForMember(d=>d.Key, o => o.MapFrom(s=>s.IssueKey))
                .ForMember(d=>d.Self, o => o.Ignore())
                .ForMember(d=>d.Fields, o => o.Ignore())
                .ForMember(d=>d.Components, o => o.Ignore())
                .ForMember(d=>d.Versions, o => o.Ignore())
                .ForMember(d=>d.FixVersions, o => o.Ignore())
                .ForMember(d=>d.IssueLinks, o => o.Ignore())
                .ForMember(d=>d.Attachment, o => o.Ignore())
                .ForMember(d=>d.Project, o => o.Ignore())
                .ForMember(d=>d.IssueType, o => o.Ignore())
                .ForMember(d=>d.Status, o => o.Ignore())
                .ForMember(d=>d.Priority, o => o.Ignore())
                .ForMember(d=>d.Resolution, o => o.Ignore())
                .ForMember(d=>d.Assignee, o => o.Ignore())
                .ForMember(d=>d.Reporter, o => o.Ignore())
                .ForMember(d=>d.Creator, o => o.Ignore())
                .ForMember(d=>d.Votes, o => o.Ignore())
                .ForMember(d=>d.Watches, o => o.Ignore())
                .ForMember(d=>d.Progress, o => o.Ignore())
                .ForMember(d=>d.AggregateProgress, o => o.Ignore());

            CreateMap<IssueDTO, Models.Jira.Issue>()
                .ForMember(d=>d.Assignee, o => o.MapFrom(s=> (s.Assignee.emailaddress ?? s.Assignee.accountId) ))
                .ForMember(d=>d.AggregateProgress, o => o.MapFrom(s=> s.AggregateProgress.percent))
                .ForMember(d=>d.Creator, o => o.MapFrom(s=> (s.Creator.emailaddress ?? s.Creator.accountId) ))
                .ForMember(d=>d.IssueKey, o => o.MapFrom(s=>s.Key))
                .ForMember(d=>d.IssueType, o => o.MapFrom(s=>s.IssueType.Id))
                .ForMember(d=>d.Priority, o => o.MapFrom(s=>s.Priority.id))
                .ForMember(d=>d.Project, o => o.MapFrom(s=>s.Project.Key))
                .ForMember(d=>d.Progress, o => o.MapFrom(s=>s.Progress.percent))
                .ForMember(d=>d.Reporter, o => o.MapFrom(s=>s.Reporter.emailaddress ?? s.Reporter.accountId))
                .ForMember(d=>d.Resolution, o => o.MapFrom(s=>s.Resolution.id))
                .ForMember(d=>d.Status, o => o.MapFrom(s=>s.Status.id))
                .ForMember(d=>d.Votes, o => o.MapFrom(s=>s.Votes.votes))
                .ForMember(d=>d.Watches, o => o.MapFrom(s=>s.Watches.watchcount))
                .ForMember(d=>d.Components, o => o.MapFrom(s=> s.Components != null ? s.Components.Select(c=> StringToLong(c.id)) : new long[] {}) )
                .ForMember(d=>d.Versions, o => o.MapFrom(s=> s.Versions != null ? s.Versions.Select(c=> StringToLong(c.id)) : new long[] {}) )
                .ForMember(d=>d.FixVersions, o => o.MapFrom(s=> s.FixVersions != null ? s.FixVersions.Select(c=> StringToLong(c.id)) : new long[] {}) )
                .ForMember(d=>d.IssueLinks, o => o.MapFrom(s=> s.IssueLinks != null ? s.IssueLinks.Select(c=> StringToLong(c.id)) : new long[] {}) )
                .ForMember(d=>d.Security, o => o.Ignore())
                .ForMember(d=>d.Attachments, o => o.Ignore())
                .ForMember(d=>d.Editable, o => o.Ignore())
                .ForMember(d=>d.Subtask, o => o.Ignore());
        }


        /// <summary>
        /// Returns the parsed value. Null, empty or non-numeric text gives 0, as does a number
        /// outside the long range, because TryParse fails for it.
        /// </summary>
        private long StringToLong(string strVal)
        {
            long value = 0;
            if (!String.IsNullOrEmpty(strVal) && long.TryParse(strVal, out value)) return value;
            return 0;
        }
    }
}
