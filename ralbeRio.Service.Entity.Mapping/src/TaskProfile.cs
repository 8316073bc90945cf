/*
 * Defines the AutoMapper mappings between the task domain object, ProjectTask, and its request and
 * response types. ProjectTask maps out to a single-task response and to a short linking summary.
 * Two request types map in: a patch request, whose null members leave the target unchanged, and a
 * post request, which builds a new task. Each map names the destination members that must not come
 * from the source, so they keep whatever value they already had.
 */
namespace ralbeRio.Service.Entity.Mapping {
	using AutoMapper;
	using ZALNETIA.Common.Domain;
	using ralbeRio.Service.Entity.Common;
	using ralbeRio.Service.Entity.UI.Task;
	using Utils;

	/// <summary>
	/// AutoMapper finds this profile and runs its constructor once when the mapper configuration is
	/// built, so the maps exist before any Map call.
	/// </summary>
	public class TaskProfile : Profile {
		public TaskProfile() {
			// Every member that is not listed maps by matching name. The three hour values are
			// cast to float?, so a source value that has no match stays null. LinkedItems and
			// LinkedItemId are left unset by this map.
			CreateMap<ProjectTask, TaskResponseSingle>()
				.ForMember(d => d.PctComplete, o => o.MapFrom(s => s.PctComplete))
				.ForMember(d => d.EstHrs, o => o.MapFrom(s => (float?)(s.EstHrs)))
				.ForMember(d => d.ActHrs, o => o.MapFrom(s => (float?)(s.ActHrs)))
				.ForMember(d => d.EstHrsRemaining, o => o.MapFrom(s => (float?)(s.EstHrsRemaining)))
				.ForMember(d => d.LinkedItems, o => o.Ignore())
				.ForMember(d => d.LinkedItemId, o => o.Ignore())
				;

			// A patch is meant to be mapped onto an existing task. Each Condition skips the
			// assignment when the request member is null, so the task keeps its stored value. For
			// example, PctComplete 40 with EstHrs null sets PctComplete to 40 and leaves EstHrs as
			// it was. The ignored members never take a value from the request. The finished
			// mapping expression is passed to MapCustoms.PatchCustomsToDomain.
			MapCustoms.PatchCustomsToDomain(CreateMap<TaskPatchRequest, ProjectTask>()
				.ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjectId))
				.ForMember(d => d.Id, o => o.MapFrom(s => s.Id))
				.ForMember(d => d.ActHrs, o => { o.Condition(r => r.ActHrs != null);
					// The fallback to 0 only keeps the expression non-nullable. The Condition
					// above stops the assignment when ActHrs is null, so this 0 is never written
					// to the task.
					o.MapFrom(s => s.ActHrs.HasValue? s.ActHrs.Value : 0); })
				.ForMember(d => d.EstHrs, o => { o.Condition(r => r.EstHrs != null);
					// As with ActHrs, a null EstHrs skips the assignment, so the task's stored
					// estimate is not reset to 0.
					o.MapFrom(s => s.EstHrs.HasValue ? s.EstHrs.Value : 0); })
				.ForMember(d => d.EstHrsRemaining, o => { o.Condition(r => r.EstHrsRemaining != null);
					// A null EstHrsRemaining leaves the stored value in place and is not read as
					// zero hours remaining.
					o.MapFrom(s => s.EstHrsRemaining.HasValue ? s.EstHrsRemaining.Value : 0); })
				.ForMember(d => d.PctComplete, o => { o.Condition(r => r.PctComplete != null);
					// A null PctComplete keeps the current percentage, while an explicit 0 is
					// still written.
					o.MapFrom(s => s.PctComplete.HasValue ? s.PctComplete.Value : 0); })
				.ForMember(d => d.RequestedBy, o => o.Condition(s => s.RequestedBy != null))
				.ForMember(d => d.AssigneeUserId, o => o.Condition(s => s.AssigneeUserId != null))
				.ForMember(d => d.Description, o => o.Condition(r => r.Description != null))

				.ForMember(d => d.FolderId, o => o.Condition(r => r.FolderId != null))
				.ForMember(d => d.ActStart, o => o.Condition(r => r.ActStart != null))
				.ForMember(d => d.ActFinish, o => o.Condition(r => r.ActFinish != null))
				.ForMember(d => d.EstStart, o => o.Condition(r => r.EstStart != null))
				.ForMember(d => d.EstFinish, o => o.Condition(r => r.EstFinish != null))
				.ForMember(d => d.PriorityCode, o => o.Condition(r => r.PriorityCode != null))
				.ForMember(d => d.StatusCode, o => o.Condition(r => r.StatusCode != null))
				.ForMember(d => d.Title, o => o.Condition(r => r.Title != null))
				.ForMember(d => d.OriginalId, o => o.Condition(r => r.OriginalId != null))
				.ForMember(d => d.OwnerUserId, o => o.Condition(r => r.OwnerUserId != null))
				.ForMember(d => d.NbrEscalations, o => o.Ignore())
				.ForMember(d => d.DateLastEscalated, o => o.Ignore())
				.ForMember(d => d.LastEscalationRuleId, o => o.Ignore())
				.ForMember(d => d.LastEscalationRule, o => o.Ignore())

				.ForMember(d => d.DateUpdated, o => o.Ignore())
				.ForMember(d => d.DateCreated, o => o.Ignore())
				.ForMember(d => d.UpdateUserId, o => o.Ignore())
				.ForMember(d => d.ImportId, o => o.Ignore())
				.ForMember(d => d.AssignedToName, o => o.Ignore())
				.ForMember(d => d.UserName, o => o.Ignore())
				.ForMember(d => d.OwnerName, o => o.Ignore())
				.ForMember(d => d.NotesDescription, o => o.Ignore())
				.ForMember(d => d.NbrNotes, o => o.Ignore())
				.ForMember(d => d.NbrEvents, o => o.Ignore())
				.ForMember(d => d.NbrTasks, o => o.Ignore())
				.ForMember(d => d.FolderName, o => o.Ignore())
				.ForMember(d => d.FolderIsActive, o => o.Ignore())
				.ForMember(d => d.NbrFiles, o => o.Ignore())
				.ForMember(d => d.EventType, o => o.Ignore())
				.ForMember(d => d.ScheduledEventId, o => o.Ignore())
				.ForMember(d => d.EntityCode, o => o.Ignore())
				.ForMember(d => d.FKId, o => o.Ignore())
				.ForMember(d => d.MLSId, o => o.Ignore())
				.ForMember(d => d.DateBegin, o => o.Ignore())
				.ForMember(d => d.DateEnd, o => o.Ignore())
				.ForMember(d => d.DateDue, o => o.Ignore())
				.ForMember(d => d.ActualHrs, o => o.Ignore())
				.ForMember(d => d.EstCost, o => o.Ignore())
				.ForMember(d => d.ActualCost, o => o.Ignore())
				.ForMember(d => d.Grouping, o => o.Ignore())
				.ForMember(d => d.SubGrouping, o => o.Ignore())
				.ForMember(d => d.Keywords, o => o.Ignore())
				.ForMember(d => d.SortOrder, o => o.Ignore())
				.ForMember(d => d.OtherReminderEmails, o => o.Ignore())
				.ForMember(d => d.DateOtherReminder, o => o.Ignore())
				.ForMember(d => d.IsOnActivityRpt, o => o.Ignore())
				.ForMember(d => d.TaskUnits, o => o.Ignore())
				.ForMember(d => d.TaskDuration, o => o.Ignore())
				.ForMember(d => d.ShowTimeAs, o => o.Ignore())
				.ForMember(d => d.IsRecurring, o => o.Ignore())
				.ForMember(d => d.IsMeeting, o => o.Ignore())
				.ForMember(d => d.FirstRecurTaskId, o => o.Ignore())
				.ForMember(d => d.FirstMeetingTaskId, o => o.Ignore())
				.ForMember(d => d.OutlookId, o => o.Ignore())
				.ForMember(d => d.TaskTypeCode, o => o.Ignore())
				.ForMember(d => d.CustomValues, o => o.Ignore())
				);

			// Unlike the patch map, this map has no null conditions. Every request member that
			// matches by name is copied as it is, including nulls. Id is ignored, so the new task
			// keeps the default Id it was built with. Audit, count, name and escalation members
			// are also ignored and are left at their defaults.
			CreateMap<TaskPostRequest, ProjectTask>()
				.ForMember(d => d.Id, o => o.Ignore())
				.ForMember(d => d.UpdateUserId, o => o.Ignore())
				.ForMember(d => d.DateCreated, o => o.Ignore())
				.ForMember(d => d.DateUpdated, o => o.Ignore())
				.ForMember(d => d.UserName, o => o.Ignore())
				.ForMember(d => d.OwnerName, o => o.Ignore())
				.ForMember(d => d.AssignedToName, o => o.Ignore())
				.ForMember(d => d.EventType, o => o.Ignore())
				.ForMember(d => d.NotesDescription, o => o.Ignore())
				.ForMember(d => d.NbrFiles, o => o.Ignore())
				.ForMember(d => d.NbrNotes, o => o.Ignore())
				.ForMember(d => d.NbrEvents, o => o.Ignore())
				.ForMember(d => d.NbrTasks, o => o.Ignore())
				.ForMember(d => d.FolderName, o => o.Ignore())
				.ForMember(d => d.FolderIsActive, o => o.Ignore())
				.ForMember(d => d.NbrEscalations, o => o.Ignore())
				.ForMember(d => d.DateLastEscalated, o => o.Ignore())
				.ForMember(d => d.LastEscalationRuleId, o => o.Ignore())
				.ForMember(d => d.LastEscalationRule, o => o.Ignore())
				.ForMember(d => d.ScheduledEventId, o => o.Ignore())
				.ForMember(d => d.EntityCode, o => o.Ignore())
				.ForMember(d => d.FKId, o => o.Ignore())
				.ForMember(d => d.MLSId, o => o.Ignore())
				.ForMember(d => d.DateBegin, o => o.Ignore())
				.ForMember(d => d.DateEnd, o => o.Ignore())
				.ForMember(d => d.DateDue, o => o.Ignore())
				.ForMember(d => d.ActualHrs, o => o.Ignore())
				.ForMember(d => d.EstCost, o => o.Ignore())
				.ForMember(d => d.ActualCost, o => o.Ignore())
				.ForMember(d => d.Grouping, o => o.Ignore())
				.ForMember(d => d.SubGrouping, o => o.Ignore())
				.ForMember(d => d.Keywords, o => o.Ignore())
				.ForMember(d => d.SortOrder, o => o.Ignore())
				.ForMember(d => d.OtherReminderEmails, o => o.Ignore())
				.ForMember(d => d.DateOtherReminder, o => o.Ignore())
				.ForMember(d => d.IsOnActivityRpt, o => o.Ignore())
				.ForMember(d => d.TaskUnits, o => o.Ignore())
				.ForMember(d => d.TaskDuration, o => o.Ignore())
				.ForMember(d => d.ShowTimeAs, o => o.Ignore())
				.ForMember(d => d.IsRecurring, o => o.Ignore())
				.ForMember(d => d.IsMeeting, o => o.Ignore())
				.ForMember(d => d.FirstRecurTaskId, o => o.Ignore())
				.ForMember(d => d.FirstMeetingTaskId, o => o.Ignore())
				.ForMember(d => d.OutlookId, o => o.Ignore())
				.ForMember(d => d.CustomValues, o => o.Ignore())
				.ForMember(d => d.TaskTypeCode, o => o.Ignore())
				;

			// Only Id, StatusCode and Title are configured explicitly for this summary used in
			// linking.
			CreateMap<ProjectTask, ElementsForLinkingResponse>()
				.ForMember(d => d.Id, o => o.MapFrom(s => s.Id))
				.ForMember(d => d.StatusCode, o => o.MapFrom(s => s.StatusCode))
				.ForMember(d => d.Title, o => o.MapFrom(s => s.Title));
		}
	}
}
