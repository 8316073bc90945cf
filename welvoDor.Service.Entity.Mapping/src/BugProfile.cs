/*
 * Defines an AutoMapper profile that converts between the `Defect` and `Bug` shapes in both
 * directions, translating nullable values and sentinel values along the way. Going from `Defect`
 * to `Bug`, the map renames the id members, turns a null user id or link id into 0 and trims the
 * severity and priority codes. That map is then passed through `MapCustoms.IgnoreCustomFieldName`.
 * Going from `Bug` to `Defect`, a 0 in an hours, percent or original-id member becomes null. Most
 * lookup, audit, count, date and integration members on `Defect` are marked ignored, so they keep
 * whatever value the destination already had.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using welvoDor.Service.Entity.DataObjects;
using welvoDor.Service.Entity.Mapping.Utils;
using System;

namespace welvoDor.Service.Entity.Mapping
{
    /// <summary>
    /// AutoMapper applies the maps declared in this constructor once this profile is added to a
    /// mapper configuration. Members on each side that share a name and are not listed here are
    /// still mapped by name convention.
    /// </summary>
    public class BugProfile : Profile
    {
        /// <summary>
        /// The two directions are not exact inverses. For example, `OriginalId` null becomes 0 on
        /// the `Bug` side, and 0 comes back as null on the `Defect` side. `ImportId`, `ClosedBy`
        /// and `ResolvedBy` are filled only when mapping from `Defect` to `Bug`, so a round trip
        /// does not restore them on `Defect`. A severity code of " H " trims to "H", and a null
        /// code stays null rather than throwing on `Trim`. An `EstHrs` of 0 maps to null while 2.5
        /// passes through as 2.5, so a real zero can't be told apart from an unset value.
        /// `CustomFields` is ignored in both directions, so any copying of custom data has to
        /// happen outside these maps. Each member marked ignored counts as handled, which keeps
        /// AutoMapper's configuration check from flagging it as unmapped.
        /// </summary>
        public BugProfile()
        {
			// Defect -> Bug
            MapCustoms
				.IgnoreCustomFieldName<Defect, Bug>(CreateMap<Defect, Bug>()
				.ForMember(d => d.BugId, 		o => o.MapFrom(s => s.Id))
				.ForMember(d => d.ProjId, 		o => o.MapFrom(s => s.ProjectId))
				.ForMember(d => d.OpenedBy, 	o => o.MapFrom(s => s.CreateUserId))
				.ForMember(d => d.ClosedBy, 	o => o.MapFrom(s => s.ClosedBy ?? 0))
				.ForMember(d => d.ResolvedBy,	o => o.MapFrom(s => s.ResolvedBy ?? 0))
				.ForMember(d => d.ActHrs, 		o => o.MapFrom(s => s.ActHrs))
				.ForMember(d => d.EstHrs, 		o => o.MapFrom(s => s.EstHrs))
				.ForMember(d => d.EstHrsRemaining,	o => o.MapFrom(s => s.EstHrsRemaining))
				.ForMember(d => d.PctComplete,		o => o.MapFrom(s => s.PctComplete))
				.ForMember(d => d.OriginalId,		o => o.MapFrom(s => s.OriginalId ?? 0))
				.ForMember(d => d.ImportId, 		o => o.MapFrom(s => s.ImportId ?? 0))
				.ForMember(d => d.SeverityCode, 	o => o.MapFrom(s => s.SeverityCode != null ? s.SeverityCode.Trim() : null))
				.ForMember(d => d.PriorityCode, 	o => o.MapFrom(s => s.PriorityCode != null ? s.PriorityCode.Trim() : null))
				.ForMember(d => d.CustomFields, 	o => o.Ignore())
				.ForMember(d => d.CustomFieldNames, o => o.Ignore()));

			// Bug -> Defect
			CreateMap<Bug, Defect>()
				.ForMember(d => d.EstHrs, 				o => o.MapFrom(s => s.EstHrs == 0 ? (decimal?)null : s.EstHrs))
				.ForMember(d => d.ActHrs, 				o => o.MapFrom(s => s.ActHrs == 0 ? (decimal?)null : s.ActHrs))
				.ForMember(d => d.EstHrsRemaining, 		o => o.MapFrom(s => s.EstHrsRemaining == 0 ? (decimal?)null : s.EstHrsRemaining))
				.ForMember(d => d.PctComplete, 			o => o.MapFrom(s => s.PctComplete == 0 ? (int?)null : s.PctComplete))
				.ForMember(d => d.OriginalId, 			o => o.MapFrom(s => s.OriginalId == 0 ? (int?)null : s.OriginalId))
				.ForMember(d => d.ProjectId, 			o => o.MapFrom(s => s.ProjId))
				.ForMember(d => d.Id,					o => o.MapFrom(s => s.BugId))
				.ForMember(d => d.NbrLinkedProjectTasks,o => o.Ignore())
				.ForMember(d => d.NbrLinkedTestConfigurations, o => o.Ignore())
				.ForMember(d => d.NbrLinkedTests,		o => o.Ignore())
				.ForMember(d => d.NbrLinkedContacts,	o => o.Ignore())
				.ForMember(d => d.NbrLinkedBugs,		o => o.Ignore())
				.ForMember(d => d.NbrLinkedReleases,	o => o.Ignore())
				.ForMember(d => d.NbrLinkedFunctionalSpecs,	o => o.Ignore())
				.ForMember(d => d.NbrLinkedTestSets,	o => o.Ignore())
				.ForMember(d => d.DataTruncated,		o => o.Ignore())
				.ForMember(d => d.ClosedBy,				o => o.Ignore())
				.ForMember(d => d.ClosedByName,			o => o.Ignore())
				.ForMember(d => d.ResolvedBy,			o => o.Ignore())
				.ForMember(d => d.ResolvedByName,		o => o.Ignore())
				.ForMember(d => d.UpdateUserId,			o => o.Ignore())
				.ForMember(d => d.UserName,				o => o.Ignore())
				.ForMember(d => d.CreateUserId,			o => o.Ignore())
				.ForMember(d => d.AssignedToName,		o => o.Ignore())
				.ForMember(d => d.OpenedByName,			o => o.Ignore())
				.ForMember(d => d.OpenedByEmail,		o => o.Ignore())
				.ForMember(d => d.OpenedByCompany,		o => o.Ignore())
				.ForMember(d => d.OwnerName,			o => o.Ignore())
				.ForMember(d => d.FolderName,			o => o.Ignore())
				.ForMember(d => d.FolderIsActive,		o => o.Ignore())
				.ForMember(d => d.DateOpened,			o => o.Ignore())
				.ForMember(d => d.DateResolved,			o => o.Ignore())
				.ForMember(d => d.DateClosed,			o => o.Ignore())
				.ForMember(d => d.DateUpdated,			o => o.Ignore())
				.ForMember(d => d.DateCreated,			o => o.Ignore())
				.ForMember(d => d.ImportId,				o => o.Ignore())
				.ForMember(d => d.NotesDescription,		o => o.Ignore())
				.ForMember(d => d.SourceID,				o => o.Ignore())
				.ForMember(d => d.SourceProject,		o => o.Ignore())
				.ForMember(d => d.SourceProjId,			o => o.Ignore())
				.ForMember(d => d.SourceFastEditTitle,	o => o.Ignore())
				.ForMember(d => d.DestinationId,		o => o.Ignore())
				.ForMember(d => d.DestinationProject,	o => o.Ignore())
				.ForMember(d => d.DestinationProjId,	o => o.Ignore())
				.ForMember(d => d.DestinationFastEditTitle,	o => o.Ignore())
				.ForMember(d => d.NbrFilesNotSecured,	o => o.Ignore())
				.ForMember(d => d.NbrEscalations,		o => o.Ignore())
				.ForMember(d => d.DateLastEscalated,	o => o.Ignore())
				.ForMember(d => d.LastEscalationRuleId, o => o.Ignore())
				.ForMember(d => d.LastEscalationRule,	o => o.Ignore())
				.ForMember(d => d.NbrNotes,				o => o.Ignore())
				.ForMember(d => d.NbrFiles,				o => o.Ignore())
				.ForMember(d => d.NbrEvents,			o => o.Ignore())
				.ForMember(d => d.NbrTasks,				o => o.Ignore())
				.ForMember(d => d.ActionId,				o => o.Ignore())
				.ForMember(d => d.CustomFields,			o => o.Ignore())
				.ForMember(d => d.CustomValues,			o => o.Ignore())
				.ForMember(d => d.IntegrationKeys,		o => o.Ignore())
				.ForMember(d => d.SynchedIds,			o => o.Ignore());
        }
    }
}
