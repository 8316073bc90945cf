/*
 * Converts requirement data between the domain Requirement and three database record shapes: a
 * view row, a live table row and a deleted-rows table row, with one read map and one write map for
 * each. On read, nullable dates become DateTime.MinValue, nullable ids and counts become 0, and
 * "Y"/"N" flag strings become booleans. Most write maps turn those values back into null or
 * "Y"/"N", so callers can treat MinValue and 0 as "not set" in the domain. Nothing runs here when
 * objects are converted. The constructor only registers maps, which take effect once the profile
 * is added to an AutoMapper configuration.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;
using System;

namespace ZALNETIA.Core.Repository.Mapping
{
    public partial class RequirementProfile : Profile
    {
        /// <summary>
        /// Registers six maps, a read and a write for each record type. Each ForMember replaces
        /// AutoMapper's name matching for one destination member, using MapFrom for a computed
        /// value or Ignore to leave it unset. Destination members not named in a map still go by
        /// name matching, so adding a property with the same name on both sides maps it with no
        /// conversion. Ignore also marks a member as deliberately unmapped, so AutoMapper's
        /// configuration validation does not report it. Ignored members keep their default on a new
        /// object, or their current value when mapping onto an existing instance.
        /// </summary>
        public RequirementProfile()
        {
            // Reads a view row into the domain object. IsActive is true only for the exact string
            // "Y", so "N", null and lowercase "y" all read as false. FolderIsActive differs: it is
            // true for "Y" or for null, so a row whose folder flag is null reads as an active
            // folder, while "N" reads as false. Each nullable date falls back to
            // DateTime.MinValue. Nullable ids and the four counts fall back to 0, so a null
            // NbrNotes reads as 0. OpenedBy lands in CreateUserId. CustomFields and CustomValues
            // are ignored, so this map never fills them.
            CreateMap<ViewFunctionalSpec, Requirement>()
                .ForMember(dest => dest.ProjectId, o => { o.MapFrom(s => s.ProjId); })
                .ForMember(dest => dest.IsActive, o => { o.MapFrom(s => s.IsActive == "Y"); })
                .ForMember(dest => dest.PctComplete, o => { o.MapFrom(s => s.PctComplete); })
                .ForMember(dest => dest.CustomFields, o => o.Ignore())
                .ForMember(dest => dest.CustomValues, o => o.Ignore())
                .ForMember(dest => dest.ActStart, o => { o.MapFrom(s => s.ActStart ?? DateTime.MinValue); })
                .ForMember(dest => dest.ActFinish, o => { o.MapFrom(s => s.ActFinish ?? DateTime.MinValue); })
                .ForMember(dest => dest.EstStart, o => { o.MapFrom(s => s.EstStart ?? DateTime.MinValue); })
                .ForMember(dest => dest.EstFinish, o => { o.MapFrom(s => s.EstFinish ?? DateTime.MinValue); })
                .ForMember(dest => dest.CreateUserId, o => { o.MapFrom(s => s.OpenedBy ?? 0); })
                .ForMember(dest => dest.EstHrs, o => { o.MapFrom(s => s.EstHrs); })
                .ForMember(dest => dest.ActHrs, o => { o.MapFrom(s => s.ActHrs); })
                .ForMember(dest => dest.OriginalId, o => { o.MapFrom(s => s.OriginalId ?? 0); })
                .ForMember(dest => dest.ImportId, o => { o.MapFrom(s => s.ImportId ?? 0); })
                .ForMember(dest => dest.OwnerUserId, o => { o.MapFrom(s => s.OwnerUserId ?? 0); })
                .ForMember(dest => dest.AssigneeUserId, o => { o.MapFrom(s => s.AssigneeUserId ?? 0); })
                .ForMember(dest => dest.FolderId, o => { o.MapFrom(s => s.FolderId ?? 0); })
                .ForMember(dest => dest.FolderIsActive, o => { o.MapFrom(s => s.FolderIsActive == "Y" || s.FolderIsActive == null); })
                .ForMember(dest => dest.EstHrsRemaining, o => { o.MapFrom(s => s.EstHrsRemaining); })
                .ForMember(dest => dest.DateOpened, o => { o.MapFrom(s => s.DateOpened ?? DateTime.MinValue); })
                .ForMember(dest => dest.NbrFiles, o => { o.MapFrom(s => s.NbrFiles ?? 0); })
                .ForMember(dest => dest.NbrNotes, o => { o.MapFrom(s => s.NbrNotes ?? 0); })
                .ForMember(dest => dest.NbrEvents, o => { o.MapFrom(s => s.NbrEvents ?? 0); })
                .ForMember(dest => dest.NbrTasks, o => { o.MapFrom(s => s.NbrTasks ?? 0); })
                ;

            // Writes the domain object back to the view shape, reversing the sentinels from the
            // read map. A MinValue date and a 0 id become null, so a null ImportId that was read
            // as 0 goes back to null. The same rule covers the four counts, so a real count of 0
            // is written as null and is not kept as 0. FolderIsActive is written only as "Y" or
            // "N": a null flag read as true returns as "Y", not null. PctComplete is cast to byte,
            // which holds only 0 to 255. FunctionalSpecId and ActionId are ignored, so this map
            // never sets the view's id.
            CreateMap<Requirement, ViewFunctionalSpec>()
                .ForMember(dest => dest.ProjId, o => { o.MapFrom(s => s.ProjectId); })
                .ForMember(dest => dest.IsActive, o => { o.MapFrom(s => s.IsActive ? "Y" : "N"); })
                .ForMember(dest => dest.PctComplete, o => { o.MapFrom(s => (byte)s.PctComplete); })
                .ForMember(dest => dest.FunctionalSpecId, o => { o.Ignore(); })
                .ForMember(dest => dest.ActStart, o => { o.MapFrom(s => s.ActStart == DateTime.MinValue ? (DateTime?)null : s.ActStart); })
                .ForMember(dest => dest.ActFinish, o => { o.MapFrom(s => s.ActFinish == DateTime.MinValue ? (DateTime?)null : s.ActFinish); })
                .ForMember(dest => dest.EstStart, o => { o.MapFrom(s => s.EstStart == DateTime.MinValue ? (DateTime?)null : s.EstStart); })
                .ForMember(dest => dest.EstFinish, o => { o.MapFrom(s => s.EstFinish == DateTime.MinValue ? (DateTime?)null : s.EstFinish); })
                .ForMember(dest => dest.DateOpened, o => { o.MapFrom(s => s.DateOpened == DateTime.MinValue ? (DateTime?)null : s.DateOpened); })
                .ForMember(dest => dest.OpenedBy, o => { o.MapFrom(s => s.CreateUserId == 0 ? (int?)null : s.CreateUserId); })
                .ForMember(dest => dest.EstHrs, o => { o.MapFrom(s => s.EstHrs); })
                .ForMember(dest => dest.ActHrs, o => { o.MapFrom(s => s.ActHrs); })
                .ForMember(dest => dest.OriginalId, o => { o.MapFrom(s => s.OriginalId == 0 ? (int?)null : s.OriginalId); })
                .ForMember(dest => dest.ImportId, o => { o.MapFrom(s => s.ImportId == 0 ? (int?)null : s.ImportId); })
                .ForMember(dest => dest.OwnerUserId, o => { o.MapFrom(s => s.OwnerUserId == 0 ? (int?)null : s.OwnerUserId); })
                .ForMember(dest => dest.AssigneeUserId, o => { o.MapFrom(s => s.AssigneeUserId == 0 ? (int?)null : s.AssigneeUserId); })
                .ForMember(dest => dest.FolderId, o => { o.MapFrom(s => s.FolderId == 0 ? (int?)null : s.FolderId); })
                .ForMember(dest => dest.FolderIsActive, o => { o.MapFrom(s => s.FolderIsActive ? "Y" : "N"); })
                .ForMember(dest => dest.EstHrsRemaining, o => { o.MapFrom(s => s.EstHrsRemaining); })
                .ForMember(dest => dest.ActionId, o => { o.Ignore(); })
                .ForMember(dest => dest.NbrFiles, o => { o.MapFrom(s => s.NbrFiles == 0 ? (int?)null : s.NbrFiles); })
                .ForMember(dest => dest.NbrNotes, o => { o.MapFrom(s => s.NbrNotes == 0 ? (int?)null : s.NbrNotes); })
                .ForMember(dest => dest.NbrEvents, o => { o.MapFrom(s => s.NbrEvents == 0 ? (int?)null : s.NbrEvents); })
                .ForMember(dest => dest.NbrTasks, o => { o.MapFrom(s => s.NbrTasks == 0 ? (int?)null : s.NbrTasks); })
                ;

            // Reads a live table row into the domain object, with the same flag, byte and date
            // rules as the view read, including DateOpened. OpenedBy becomes CreateUserId, with
            // null read as 0. Every member the table row does not hold is ignored and left unset
            // by this map. These include the linked-item counts, display names and email, folder
            // name and state, file, note, event and task counts, escalation data, CustomValues,
            // ActionId, and Custom11 through Custom90, which is 80 members. OriginalId, ImportId,
            // FolderId, OwnerUserId and AssigneeUserId have no rule here and go by name.
            CreateMap<TableFunctionalSpec, Requirement>()
                .ForMember(d => d.CustomFields, o => { o.Ignore(); })
                .ForMember(d => d.ProjectId, o => { o.MapFrom(s => s.ProjId); })
                .ForMember(d => d.IsActive, o => { o.MapFrom(s => s.IsActive == "Y"); })
                .ForMember(d => d.PctComplete, o => { o.MapFrom(s => s.PctComplete); })
                .ForMember(d => d.ActFinish, o => { o.MapFrom(s => s.ActFinish ?? DateTime.MinValue); })
                .ForMember(d => d.ActStart, o => { o.MapFrom(s => s.ActStart ?? DateTime.MinValue); })
                .ForMember(d => d.EstStart, o => { o.MapFrom(s => s.EstStart ?? DateTime.MinValue); })
                .ForMember(d => d.EstFinish, o => { o.MapFrom(s => s.EstFinish ?? DateTime.MinValue); })
                .ForMember(d => d.DateOpened, o => { o.MapFrom(s => s.DateOpened ?? DateTime.MinValue); })
                .ForMember(d => d.SynchedIds, o => { o.Ignore(); })
                .ForMember(d => d.NbrLinkedProjectTasks, o => { o.Ignore(); })
                .ForMember(d => d.NbrLinkedTestConfigurations, o => { o.Ignore(); })
                .ForMember(d => d.NbrLinkedContacts, o => { o.Ignore(); })
                .ForMember(d => d.NbrLinkedBugs, o => { o.Ignore(); })
                .ForMember(d => d.NbrLinkedReleases, o => { o.Ignore(); })
                .ForMember(d => d.NbrLinkedFunctionalSpecs, o => { o.Ignore(); })
                .ForMember(d => d.NbrLinkedTestSets, o => { o.Ignore(); })
                .ForMember(d => d.NbrLinkedTests, o => { o.Ignore(); })
                .ForMember(d => d.AssignedToName, o => { o.Ignore(); })
                .ForMember(d => d.OpenedByName, o => { o.Ignore(); })
                .ForMember(d => d.OpenedByEmail, o => { o.Ignore(); })
                .ForMember(d => d.OpenedByCompany, o => { o.Ignore(); })
                .ForMember(d => d.UserName, o => { o.Ignore(); })
                .ForMember(d => d.OwnerName, o => { o.Ignore(); })
                .ForMember(d => d.NotesDescription, o => { o.Ignore(); })
                .ForMember(d => d.NbrFiles, o => { o.Ignore(); })
                .ForMember(d => d.NbrNotes, o => { o.Ignore(); })
                .ForMember(d => d.NbrEvents, o => { o.Ignore(); })
                .ForMember(d => d.NbrTasks, o => { o.Ignore(); })
                .ForMember(d => d.FolderName, o => { o.Ignore(); })
                .ForMember(d => d.FolderIsActive, o => { o.Ignore(); })
                .ForMember(d => d.NbrFilesNotSecured, o => { o.Ignore(); })
                .ForMember(d => d.NbrEscalations, o => { o.Ignore(); })
                .ForMember(d => d.DateLastEscalated, o => { o.Ignore(); })
                .ForMember(d => d.LastEscalationRuleId, o => { o.Ignore(); })
                .ForMember(d => d.LastEscalationRule, o => { o.Ignore(); })
                .ForMember(d => d.CustomValues, o => { o.Ignore(); })
                .ForMember(dest => dest.CreateUserId, o => { o.MapFrom(s => s.OpenedBy ?? 0); })
                .ForMember(d => d.ActionId, o => { o.Ignore(); })
                .ForMember(d => d.Custom11, o => { o.Ignore(); })
                .ForMember(d => d.Custom12, o => { o.Ignore(); })
                .ForMember(d => d.Custom13, o => { o.Ignore(); })
                .ForMember(d => d.Custom14, o => { o.Ignore(); })
                .ForMember(d => d.Custom15, o => { o.Ignore(); })
                .ForMember(d => d.Custom16, o => { o.Ignore(); })
                .ForMember(d => d.Custom17, o => { o.Ignore(); })
                .ForMember(d => d.Custom18, o => { o.Ignore(); })
                .ForMember(d => d.Custom19, o => { o.Ignore(); })
                .ForMember(d => d.Custom20, o => { o.Ignore(); })
                .ForMember(d => d.Custom21, o => { o.Ignore(); })
                .ForMember(d => d.Custom22, o => { o.Ignore(); })
                .ForMember(d => d.Custom23, o => { o.Ignore(); })
                .ForMember(d => d.Custom24, o => { o.Ignore(); })
                .ForMember(d => d.Custom25, o => { o.Ignore(); })
                .ForMember(d => d.Custom26, o => { o.Ignore(); })
                .ForMember(d => d.Custom27, o => { o.Ignore(); })
                .ForMember(d => d.Custom28, o => { o.Ignore(); })
                .ForMember(d => d.Custom29, o => { o.Ignore(); })
                .ForMember(d => d.Custom30, o => { o.Ignore(); })
                .ForMember(d => d.Custom31, o => { o.Ignore(); })
                .ForMember(d => d.Custom32, o => { o.Ignore(); })
                .ForMember(d => d.Custom33, o => { o.Ignore(); })
                .ForMember(d => d.Custom34, o => { o.Ignore(); })
                .ForMember(d => d.Custom35, o => { o.Ignore(); })
                .ForMember(d => d.Custom36, o => { o.Ignore(); })
                .ForMember(d => d.Custom37, o => { o.Ignore(); })
                .ForMember(d => d.Custom38, o => { o.Ignore(); })
                .ForMember(d => d.Custom39, o => { o.Ignore(); })
                .ForMember(d => d.Custom40, o => { o.Ignore(); })
                .ForMember(d => d.Custom41, o => { o.Ignore(); })
                .ForMember(d => d.Custom42, o => { o.Ignore(); })
                .ForMember(d => d.Custom43, o => { o.Ignore(); })
                .ForMember(d => d.Custom44, o => { o.Ignore(); })
                .ForMember(d => d.Custom45, o => { o.Ignore(); })
                .ForMember(d => d.Custom46, o => { o.Ignore(); })
                .ForMember(d => d.Custom47, o => { o.Ignore(); })
                .ForMember(d => d.Custom48, o => { o.Ignore(); })
                .ForMember(d => d.Custom49, o => { o.Ignore(); })
                .ForMember(d => d.Custom50, o => { o.Ignore(); })
                .ForMember(d => d.Custom51, o => { o.Ignore(); })
                .ForMember(d => d.Custom52, o => { o.Ignore(); })
                .ForMember(d => d.Custom53, o => { o.Ignore(); })
                .ForMember(d => d.Custom54, o => { o.Ignore(); })
                .ForMember(d => d.Custom55, o => { o.Ignore(); })
                .ForMember(d => d.Custom56, o => { o.Ignore(); })
                .ForMember(d => d.Custom57, o => { o.Ignore(); })
                .ForMember(d => d.Custom58, o => { o.Ignore(); })
                .ForMember(d => d.Custom59, o => { o.Ignore(); })
                .ForMember(d => d.Custom60, o => { o.Ignore(); })
                .ForMember(d => d.Custom61, o => { o.Ignore(); })
                .ForMember(d => d.Custom62, o => { o.Ignore(); })
                .ForMember(d => d.Custom63, o => { o.Ignore(); })
                .ForMember(d => d.Custom64, o => { o.Ignore(); })
                .ForMember(d => d.Custom65, o => { o.Ignore(); })
                .ForMember(d => d.Custom66, o => { o.Ignore(); })
                .ForMember(d => d.Custom67, o => { o.Ignore(); })
                .ForMember(d => d.Custom68, o => { o.Ignore(); })
                .ForMember(d => d.Custom69, o => { o.Ignore(); })
                .ForMember(d => d.Custom70, o => { o.Ignore(); })
                .ForMember(d => d.Custom71, o => { o.Ignore(); })
                .ForMember(d => d.Custom72, o => { o.Ignore(); })
                .ForMember(d => d.Custom73, o => { o.Ignore(); })
                .ForMember(d => d.Custom74, o => { o.Ignore(); })
                .ForMember(d => d.Custom75, o => { o.Ignore(); })
                .ForMember(d => d.Custom76, o => { o.Ignore(); })
                .ForMember(d => d.Custom77, o => { o.Ignore(); })
                .ForMember(d => d.Custom78, o => { o.Ignore(); })
                .ForMember(d => d.Custom79, o => { o.Ignore(); })
                .ForMember(d => d.Custom80, o => { o.Ignore(); })
                .ForMember(d => d.Custom81, o => { o.Ignore(); })
                .ForMember(d => d.Custom82, o => { o.Ignore(); })
                .ForMember(d => d.Custom83, o => { o.Ignore(); })
                .ForMember(d => d.Custom84, o => { o.Ignore(); })
                .ForMember(d => d.Custom85, o => { o.Ignore(); })
                .ForMember(d => d.Custom86, o => { o.Ignore(); })
                .ForMember(d => d.Custom87, o => { o.Ignore(); })
                .ForMember(d => d.Custom88, o => { o.Ignore(); })
                .ForMember(d => d.Custom89, o => { o.Ignore(); })
                .ForMember(d => d.Custom90, o => { o.Ignore(); })
                ;

            // Writing to the live table. Dates equal to DateTime.MinValue are stored as null. A
            // CreateUserId of 0 is stored as a null OpenedBy, and ImportId and FolderId of 0 also
            // become null. IsActive is written as "Y" or "N", never null. The same unchecked byte
            // cast applies to PctComplete as in the view map, so 300 becomes 44. FormatVersion is
            // ignored, so the domain object never sets it and it keeps whatever value the table
            // entity already had or its type default. OwnerUserId and AssigneeUserId of 0 become
            // null. Other members are matched by name, so OriginalId is copied as it is, with no
            // 0-to-null step in this direction.
            CreateMap<Requirement, TableFunctionalSpec>()
                .ForMember(d => d.ProjId, o => { o.MapFrom(s => s.ProjectId); })
                .ForMember(d => d.IsActive, o => { o.MapFrom(s => s.IsActive ? "Y" : "N"); })
                .ForMember(d => d.PctComplete, o => { o.MapFrom(s => (byte)s.PctComplete); })
                .ForMember(d => d.ActStart, o => { o.MapFrom(s => s.ActStart == DateTime.MinValue ? (DateTime?)null : s.ActStart); })
                .ForMember(d => d.ActFinish, o => { o.MapFrom(s => s.ActFinish == DateTime.MinValue ? (DateTime?)null : s.ActFinish); })
                .ForMember(d => d.EstStart, o => { o.MapFrom(s => s.EstStart == DateTime.MinValue ? (DateTime?)null : s.EstStart); })
                .ForMember(d => d.EstFinish, o => { o.MapFrom(s => s.EstFinish == DateTime.MinValue ? (DateTime?)null : s.EstFinish); })
                .ForMember(d => d.OpenedBy, o => { o.MapFrom(s => s.CreateUserId == 0 ? (int?)null : s.CreateUserId); })
                .ForMember(d => d.DateOpened, o => { o.MapFrom(s => s.DateOpened == DateTime.MinValue ? (DateTime?)null : s.DateOpened); })
                .ForMember(d => d.ImportId, o => { o.MapFrom(s => s.ImportId == 0 ? (int?)null : s.ImportId); })
                .ForMember(d => d.FolderId, o => { o.MapFrom(s => s.FolderId == 0 ? (int?)null : s.FolderId); })
                .ForMember(d => d.OwnerUserId, o => { o.MapFrom(s => s.OwnerUserId == 0 ? (int?)null : s.OwnerUserId); })
                .ForMember(d => d.AssigneeUserId, o => { o.MapFrom(s => s.AssigneeUserId == 0 ? (int?)null : s.AssigneeUserId); })
                .ForMember(d => d.FormatVersion, o => { o.Ignore(); })
                ;

            // Reads a row from the deleted-rows table into the domain object. It ignores the same
            // members as the live-table read, including Custom11 through Custom90, and applies the
            // same flag, PctComplete and date conversions to the four planned and actual dates.
            // DateOpened has no explicit rule here, unlike the live-table read, so it is matched
            // by name and gets no DateTime.MinValue fallback from this map. CreateUserId takes
            // OpenedBy, with null read as 0. The id members are matched by name, as in the
            // live-table read.
            CreateMap<TableFunctionalSpecsDeleted, Requirement>()
                .ForMember(d => d.CustomFields, o => { o.Ignore(); })
                .ForMember(d => d.ProjectId, o => { o.MapFrom(s => s.ProjId); })
                .ForMember(d => d.IsActive, o => { o.MapFrom(s => s.IsActive == "Y"); })
                .ForMember(d => d.PctComplete, o => { o.MapFrom(s => s.PctComplete); })
                .ForMember(d => d.ActStart, o => { o.MapFrom(s => s.ActStart ?? DateTime.MinValue); })
                .ForMember(d => d.ActFinish, o => { o.MapFrom(s => s.ActFinish ?? DateTime.MinValue); })
                .ForMember(d => d.EstStart, o => { o.MapFrom(s => s.EstStart ?? DateTime.MinValue); })
                .ForMember(d => d.EstFinish, o => { o.MapFrom(s => s.EstFinish ?? DateTime.MinValue); })
                .ForMember(d => d.SynchedIds, o => { o.Ignore(); })
                .ForMember(d => d.NbrLinkedProjectTasks, o => { o.Ignore(); })
                .ForMember(d => d.NbrLinkedTestConfigurations, o => { o.Ignore(); })
                .ForMember(d => d.NbrLinkedContacts, o => { o.Ignore(); })
                .ForMember(d => d.NbrLinkedBugs, o => { o.Ignore(); })
                .ForMember(d => d.NbrLinkedReleases, o => { o.Ignore(); })
                .ForMember(d => d.NbrLinkedFunctionalSpecs, o => { o.Ignore(); })
                .ForMember(d => d.NbrLinkedTestSets, o => { o.Ignore(); })
                .ForMember(d => d.NbrLinkedTests, o => { o.Ignore(); })
                .ForMember(d => d.UserName, o => { o.Ignore(); })
                .ForMember(d => d.OwnerName, o => { o.Ignore(); })
                .ForMember(d => d.AssignedToName, o => { o.Ignore(); })
                .ForMember(d => d.NotesDescription, o => { o.Ignore(); })
                .ForMember(d => d.NbrFiles, o => { o.Ignore(); })
                .ForMember(d => d.NbrNotes, o => { o.Ignore(); })
                .ForMember(d => d.NbrEvents, o => { o.Ignore(); })
                .ForMember(d => d.NbrTasks, o => { o.Ignore(); })
                .ForMember(d => d.FolderName, o => { o.Ignore(); })
                .ForMember(d => d.FolderIsActive, o => { o.Ignore(); })
                .ForMember(d => d.OpenedByName, o => { o.Ignore(); })
                .ForMember(d => d.OpenedByEmail, o => { o.Ignore(); })
                .ForMember(d => d.OpenedByCompany, o => { o.Ignore(); })
                .ForMember(d => d.NbrFilesNotSecured, o => { o.Ignore(); })
                .ForMember(d => d.NbrEscalations, o => { o.Ignore(); })
                .ForMember(d => d.DateLastEscalated, o => { o.Ignore(); })
                .ForMember(d => d.LastEscalationRuleId, o => { o.Ignore(); })
                .ForMember(d => d.LastEscalationRule, o => { o.Ignore(); })
                .ForMember(d => d.CustomValues, o => { o.Ignore(); })
                .ForMember(dest => dest.CreateUserId, o => { o.MapFrom(s => s.OpenedBy ?? 0); })
                .ForMember(d => d.ActionId, o => { o.Ignore(); })
                .ForMember(d => d.Custom11, o => { o.Ignore(); })
                .ForMember(d => d.Custom12, o => { o.Ignore(); })
                .ForMember(d => d.Custom13, o => { o.Ignore(); })
                .ForMember(d => d.Custom14, o => { o.Ignore(); })
                .ForMember(d => d.Custom15, o => { o.Ignore(); })
                .ForMember(d => d.Custom16, o => { o.Ignore(); })
                .ForMember(d => d.Custom17, o => { o.Ignore(); })
                .ForMember(d => d.Custom18, o => { o.Ignore(); })
                .ForMember(d => d.Custom19, o => { o.Ignore(); })
                .ForMember(d => d.Custom20, o => { o.Ignore(); })
                .ForMember(d => d.Custom21, o => { o.Ignore(); })
                .ForMember(d => d.Custom22, o => { o.Ignore(); })
                .ForMember(d => d.Custom23, o => { o.Ignore(); })
                .ForMember(d => d.Custom24, o => { o.Ignore(); })
                .ForMember(d => d.Custom25, o => { o.Ignore(); })
                .ForMember(d => d.Custom26, o => { o.Ignore(); })
                .ForMember(d => d.Custom27, o => { o.Ignore(); })
                .ForMember(d => d.Custom28, o => { o.Ignore(); })
                .ForMember(d => d.Custom29, o => { o.Ignore(); })
                .ForMember(d => d.Custom30, o => { o.Ignore(); })
                .ForMember(d => d.Custom31, o => { o.Ignore(); })
                .ForMember(d => d.Custom32, o => { o.Ignore(); })
                .ForMember(d => d.Custom33, o => { o.Ignore(); })
                .ForMember(d => d.Custom34, o => { o.Ignore(); })
                .ForMember(d => d.Custom35, o => { o.Ignore(); })
                .ForMember(d => d.Custom36, o => { o.Ignore(); })
                .ForMember(d => d.Custom37, o => { o.Ignore(); })
                .ForMember(d => d.Custom38, o => { o.Ignore(); })
                .ForMember(d => d.Custom39, o => { o.Ignore(); })
                .ForMember(d => d.Custom40, o => { o.Ignore(); })
                .ForMember(d => d.Custom41, o => { o.Ignore(); })
                .ForMember(d => d.Custom42, o => { o.Ignore(); })
                .ForMember(d => d.Custom43, o => { o.Ignore(); })
                .ForMember(d => d.Custom44, o => { o.Ignore(); })
                .ForMember(d => d.Custom45, o => { o.Ignore(); })
                .ForMember(d => d.Custom46, o => { o.Ignore(); })
                .ForMember(d => d.Custom47, o => { o.Ignore(); })
                .ForMember(d => d.Custom48, o => { o.Ignore(); })
                .ForMember(d => d.Custom49, o => { o.Ignore(); })
                .ForMember(d => d.Custom50, o => { o.Ignore(); })
                .ForMember(d => d.Custom51, o => { o.Ignore(); })
                .ForMember(d => d.Custom52, o => { o.Ignore(); })
                .ForMember(d => d.Custom53, o => { o.Ignore(); })
                .ForMember(d => d.Custom54, o => { o.Ignore(); })
                .ForMember(d => d.Custom55, o => { o.Ignore(); })
                .ForMember(d => d.Custom56, o => { o.Ignore(); })
                .ForMember(d => d.Custom57, o => { o.Ignore(); })
                .ForMember(d => d.Custom58, o => { o.Ignore(); })
                .ForMember(d => d.Custom59, o => { o.Ignore(); })
                .ForMember(d => d.Custom60, o => { o.Ignore(); })
                .ForMember(d => d.Custom61, o => { o.Ignore(); })
                .ForMember(d => d.Custom62, o => { o.Ignore(); })
                .ForMember(d => d.Custom63, o => { o.Ignore(); })
                .ForMember(d => d.Custom64, o => { o.Ignore(); })
                .ForMember(d => d.Custom65, o => { o.Ignore(); })
                .ForMember(d => d.Custom66, o => { o.Ignore(); })
                .ForMember(d => d.Custom67, o => { o.Ignore(); })
                .ForMember(d => d.Custom68, o => { o.Ignore(); })
                .ForMember(d => d.Custom69, o => { o.Ignore(); })
                .ForMember(d => d.Custom70, o => { o.Ignore(); })
                .ForMember(d => d.Custom71, o => { o.Ignore(); })
                .ForMember(d => d.Custom72, o => { o.Ignore(); })
                .ForMember(d => d.Custom73, o => { o.Ignore(); })
                .ForMember(d => d.Custom74, o => { o.Ignore(); })
                .ForMember(d => d.Custom75, o => { o.Ignore(); })
                .ForMember(d => d.Custom76, o => { o.Ignore(); })
                .ForMember(d => d.Custom77, o => { o.Ignore(); })
                .ForMember(d => d.Custom78, o => { o.Ignore(); })
                .ForMember(d => d.Custom79, o => { o.Ignore(); })
                .ForMember(d => d.Custom80, o => { o.Ignore(); })
                .ForMember(d => d.Custom81, o => { o.Ignore(); })
                .ForMember(d => d.Custom82, o => { o.Ignore(); })
                .ForMember(d => d.Custom83, o => { o.Ignore(); })
                .ForMember(d => d.Custom84, o => { o.Ignore(); })
                .ForMember(d => d.Custom85, o => { o.Ignore(); })
                .ForMember(d => d.Custom86, o => { o.Ignore(); })
                .ForMember(d => d.Custom87, o => { o.Ignore(); })
                .ForMember(d => d.Custom88, o => { o.Ignore(); })
                .ForMember(d => d.Custom89, o => { o.Ignore(); })
                .ForMember(d => d.Custom90, o => { o.Ignore(); })
                ;

            // Writes the domain object into the deleted-rows table shape, with far fewer rules
            // than the live-table write. ProjId, the "Y"/"N" IsActive flag, the byte PctComplete
            // and the four dates convert as they do there, and a MinValue date becomes null.
            // OpenedBy takes CreateUserId directly, so a CreateUserId of 0 is stored as 0, not
            // null. Reading it back through the map above still gives 0. DateOpened, ImportId,
            // FolderId, OwnerUserId and AssigneeUserId go by name with no sentinel-to-null step.
            // FormatVersion is ignored, as in the live-table write.
            CreateMap<Requirement, TableFunctionalSpecsDeleted>()
                .ForMember(d => d.ProjId, o => { o.MapFrom(s => s.ProjectId); })
                .ForMember(d => d.IsActive, o => { o.MapFrom(s => s.IsActive ? "Y" : "N"); })
                .ForMember(d => d.PctComplete, o => { o.MapFrom(s => (byte)s.PctComplete); })
                .ForMember(d => d.ActStart, o => { o.MapFrom(s => s.ActStart == DateTime.MinValue ? (DateTime?)null : s.ActStart); })
                .ForMember(d => d.ActFinish, o => { o.MapFrom(s => s.ActFinish == DateTime.MinValue ? (DateTime?)null : s.ActFinish); })
                .ForMember(d => d.EstStart, o => { o.MapFrom(s => s.EstStart == DateTime.MinValue ? (DateTime?)null : s.EstStart); })
                .ForMember(d => d.EstFinish, o => { o.MapFrom(s => s.EstFinish == DateTime.MinValue ? (DateTime?)null : s.EstFinish); })
                .ForMember(d => d.OpenedBy, o => { o.MapFrom(s => s.CreateUserId); })
                .ForMember(d => d.FormatVersion, o => { o.Ignore(); })
                ;
        }
    }
}
