/*
 * Defines AutoMapper maps in both directions between the domain ProjectTask and the data-object
 * ProjectTask. The domain side holds optional numbers as nullables and flags as booleans, while
 * the data-object side uses zero and "Y"/"N" strings. The forward map turns null into 0 and
 * true/false into "Y"/"N"; the reverse map turns 0 back into null and reads the flags
 * case-insensitively. Because 0 stands for "no value", a domain value of exactly 0 comes back as
 * null after a round trip.
 */
using AutoMapper;
using welvoDor.Service.Entity.Mapping.Utils;
using DTO = welvoDor.Service.Entity.DataObjects;
using DOM = ZALNETIA.Common.Domain;

namespace welvoDor.Service.Entity.Mapping
{
    /// <summary>
    /// Registered with an AutoMapper configuration, which runs the constructor once to record both
    /// maps.
    /// </summary>
    public class ProjectTaskProfile : Profile
    {
        /// <summary>
        /// Both maps are built here, so any new member that is not named and has no matching name
        /// on the other side keeps AutoMapper's default handling.
        /// </summary>
        public ProjectTaskProfile()
        { 
            // Renames Id to TaskId and ProjectId to ProjId, and replaces each null numeric with 0,
            // so ActualHrs null becomes 0 and ActualCost 125.50 stays 125.50. IsMeeting true
            // becomes "Y" and false becomes "N". CustomFields and CustomFieldNames are ignored, so
            // the mapper never fills them.
            this.CreateMap<DOM.ProjectTask, DTO::ProjectTask>()
                .IgnoreCustomFieldName()
                .ForMember(x => x.TaskId, o => o.MapFrom(s => s.Id))
                .ForMember(x => x.ProjId, o => o.MapFrom(s => s.ProjectId))
                .ForMember(d => d.MLSId, o => o.MapFrom(s => s.MLSId ?? 0))
                .ForMember(d => d.ActualHrs, o => o.MapFrom(s => s.ActualHrs ?? 0))
                .ForMember(d => d.EstCost, o => o.MapFrom(s => s.EstCost ?? 0))
                .ForMember(d => d.ActualCost, o => o.MapFrom(s => s.ActualCost ?? 0))
                .ForMember(d => d.SortOrder, o => o.MapFrom(s => s.SortOrder ?? 0))
                .ForMember(d => d.TaskUnits, o => o.MapFrom(s => s.TaskUnits ?? 0))
                .ForMember(d => d.FirstMeetingTaskId, o => o.MapFrom(s => s.FirstMeetingTaskId ?? 0))
                .ForMember(d => d.FirstRecurTaskId, o => o.MapFrom(s => s.FirstRecurTaskId ?? 0))
                .ForMember(d => d.FKId, o => o.MapFrom(s => s.FKId ?? 0))
                .ForMember(d => d.ImportId, o => o.MapFrom(s => s.ImportId ?? 0))
                .ForMember(d => d.OriginalId, o => o.MapFrom(s => s.OriginalId ?? 0))
                .ForMember(d => d.ScheduledEventId, o => o.MapFrom(s => s.ScheduledEventId ?? 0))
                .ForMember(x => x.IsOnActivityRpt, o => o.MapFrom(s => s.IsOnActivityRpt ? "Y" : "N"))
                .ForMember(x => x.IsRecurring, o => o.MapFrom(s => s.IsRecurring ? "Y" : "N"))
                .ForMember(x => x.IsMeeting, o => o.MapFrom(s => s.IsMeeting ? "Y" : "N"))
                .ForMember(d => d.CustomFields, o => o.Ignore())
                .ForMember(d => d.CustomFieldNames, o => o.Ignore());

            // Zero becomes null through the nullable cast: EstCost 0 maps to null and 12.5 maps to
            // 12.5. A flag maps to true only when it lowercases to "y", so both "Y" and "y" give
            // true, and "N" or any other text gives false. The escalation fields, the dates, the
            // counts, CustomValues and FolderIsActive are ignored, so they are never read from the
            // data object.
            this.CreateMap<DTO::ProjectTask, DOM.ProjectTask>()
                .ForMember(x => x.Id, o => o.MapFrom(s => s.TaskId))
                .ForMember(x => x.ProjectId, o => o.MapFrom(s => s.ProjId))
                .ForMember(d => d.MLSId, o => o.MapFrom(s => s.MLSId == 0 ? null : (int?)s.MLSId))
                .ForMember(d => d.ActualHrs, o => o.MapFrom(s => s.ActualHrs == 0 ? null : (decimal?)s.ActualHrs))
                .ForMember(d => d.EstCost, o => o.MapFrom(s => s.EstCost == 0 ? null : (decimal?)s.EstCost))
                .ForMember(d => d.ActualCost, o => o.MapFrom(s => s.ActualCost == 0 ? null : (decimal?)s.ActualCost))
                .ForMember(d => d.SortOrder, o => o.MapFrom(s => s.SortOrder == 0 ? null : (int?)s.SortOrder))
                .ForMember(d => d.TaskUnits, o => o.MapFrom(s => s.TaskUnits == 0 ? null : (int?)s.TaskUnits))
                .ForMember(d => d.FirstMeetingTaskId, o => o.MapFrom(s => s.FirstMeetingTaskId == 0 ? null : (int?)s.FirstMeetingTaskId))
                .ForMember(d => d.FirstRecurTaskId, o => o.MapFrom(s => s.FirstRecurTaskId == 0 ? null : (int?)s.FirstRecurTaskId))
                .ForMember(d => d.ImportId, o => o.MapFrom(s => s.ImportId == 0 ? null : (int?)s.ImportId))
                .ForMember(d => d.OriginalId, o => o.MapFrom(s => s.OriginalId == 0 ? null : (int?)s.OriginalId))
                .ForMember(d => d.ScheduledEventId, o => o.MapFrom(s => s.ScheduledEventId == 0 ? null : (int?)s.ScheduledEventId))
                .ForMember(x => x.IsOnActivityRpt, o => o.MapFrom(s => s.IsOnActivityRpt.ToLower() == "y" ? true : false))
                .ForMember(x => x.IsRecurring, o => o.MapFrom(s => s.IsRecurring.ToLower() == "y" ? true : false))
                .ForMember(x => x.IsMeeting, o => o.MapFrom(s => s.IsMeeting.ToLower() == "y" ? true : false))
                .ForMember(x => x.NbrEscalations, o => o.Ignore())
                .ForMember(x => x.DateLastEscalated, o => o.Ignore())
                .ForMember(x => x.LastEscalationRuleId, o => o.Ignore())
                .ForMember(x => x.LastEscalationRule, o => o.Ignore())
                .ForMember(x => x.CustomValues, o => o.Ignore())
                .ForMember(d => d.DateUpdated, o => o.Ignore())
                .ForMember(d => d.DateCreated, o => o.Ignore())
                .ForMember(d => d.NbrNotes, o => o.Ignore())
                .ForMember(d => d.NbrFiles, o => o.Ignore())
                .ForMember(d => d.NbrEvents, o => o.Ignore())
                .ForMember(d => d.NbrTasks, o => o.Ignore())
                .ForMember(d => d.FolderIsActive, o => o.Ignore());
        }
    }
}
