/*
 * Defines AutoMapper rules that move defect data between the domain Defect and the UI request and
 * response shapes. One map fills a linking list purely by member-name convention. A pair of maps
 * turns a Defect into a DefectDataResponse and back. A further map builds a Defect from a create
 * request, and a last one overlays a partial patch request onto a Defect. On the way out, null ids
 * become 0 and DateTime.MinValue becomes null; on the way in, null DateCreated and DateUpdated
 * become DateTime.MinValue, and members the request shapes do not carry, such as link counts,
 * escalation data and display names, are ignored.
 */
using AutoMapper;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Mapping.Utils;
using ralbeRio.Service.Entity.UI.Defect;
using ZALNETIA.Common;
using ZALNETIA.Common.Domain;
using System;

namespace ralbeRio.Service.Entity.Mapping
{
    public partial class DefectProfile : Profile
    {
        /// <summary>
        /// All maps are registered once, when the profile is constructed, and AutoMapper reads them
        /// when the profile is added to a mapper configuration, so editing a rule here changes
        /// every Map call between that pair of types.
        /// </summary>
        public DefectProfile()
        {
            // No member options are given, so only members with matching names on both types are
            // copied.
            CreateMap<Defect, ElementsForLinkingResponse>();

            // Outgoing view of a stored defect. OpenedBy takes CreateUserId because the names
            // differ. Nullable ClosedBy, ResolvedBy, OriginalId and ImportId become 0, so a defect
            // never closed is sent with ClosedBy 0. DateCreated, DateUpdated and DateLastEscalated
            // equal to DateTime.MinValue are treated as unset and sent as null. The three
            // linked-item members are ignored, so this map does not set them.
            CreateMap<Defect, DefectDataResponse>()
                .ForMember(d => d.OpenedBy, o => o.MapFrom(s => s.CreateUserId))
                .ForMember(d => d.EstHrs, ConvertFloatToDecimal)
                .ForMember(d => d.ActHrs, ConvertFloatToDecimal)
                .ForMember(d => d.EstHrsRemaining, ConvertFloatToDecimal)
                .ForMember(d => d.PctComplete, o => o.MapFrom(s => s.PctComplete))
                .ForMember(d => d.ClosedBy, o => o.MapFrom(s => (s.ClosedBy ?? 0)))
                .ForMember(d => d.ResolvedBy, o => o.MapFrom(s => (s.ResolvedBy ?? 0)))
                .ForMember(d => d.OriginalId, o => o.MapFrom(s => (s.OriginalId ?? 0)))
                .ForMember(d => d.ImportId, o => o.MapFrom(s => (s.ImportId ?? 0)))
                .ForMember(d => d.DateCreated, o => o.MapFrom(s => (s.DateCreated == DateTime.MinValue ? (DateTime?)null : s.DateCreated)))
                .ForMember(d => d.DateUpdated, o => o.MapFrom(s => (s.DateUpdated == DateTime.MinValue ? (DateTime?)null : s.DateUpdated)))
                .ForMember(d => d.DateLastEscalated, o => o.MapFrom(s => (s.DateLastEscalated == DateTime.MinValue ? (DateTime?)null : (s.DateLastEscalated))))
                .ForMember(d => d.LinkedItems, o => o.Ignore())
                .ForMember(d => d.LinkedItemsFromTest, o => o.Ignore())
                .ForMember(d => d.LinkedItemId, o => o.Ignore());
            // Reverse of the map above. A null DateCreated or DateUpdated becomes
            // DateTime.MinValue, the same sentinel the forward map turns into null, so an unset
            // value stays unset across a round trip. DateLastEscalated, link counts, source and
            // destination details, escalation, custom and type data are ignored, so mapping onto
            // an existing Defect keeps those values, while mapping into a new one leaves them at
            // their defaults.
            CreateMap<DefectDataResponse, Defect>()
                .ForMember(d => d.CreateUserId, o => o.MapFrom(s => s.OpenedBy))
                .ForMember(d => d.EstHrs, ConvertDecimalToFloat)
                .ForMember(d => d.ActHrs, ConvertDecimalToFloat)
                .ForMember(d => d.EstHrsRemaining, ConvertDecimalToFloat)
                .ForMember(d => d.DateCreated, o => o.MapFrom(s => s.DateCreated ?? DateTime.MinValue))
                .ForMember(d => d.DateUpdated, o => o.MapFrom(s => s.DateUpdated ?? DateTime.MinValue))
                .ForMember(d => d.NbrLinkedProjectTasks, o => o.Ignore())
                .ForMember(d => d.NbrLinkedTestConfigurations, o => o.Ignore())
                .ForMember(d => d.NbrLinkedContacts, o => o.Ignore())
                .ForMember(d => d.NbrLinkedBugs, o => o.Ignore())
                .ForMember(d => d.NbrLinkedReleases, o => o.Ignore())
                .ForMember(d => d.NbrLinkedFunctionalSpecs, o => o.Ignore())
                .ForMember(d => d.NbrLinkedTestSets, o => o.Ignore())
                .ForMember(d => d.NbrLinkedTests, o => o.Ignore())
                .ForMember(d => d.CustomFields, o => o.Ignore())
                .ForMember(d => d.TestCaseId, o => o.Ignore())
                .ForMember(d => d.TypeCode, o => o.Ignore())
                .ForMember(d => d.SourceID, o => o.Ignore())
                .ForMember(d => d.SourceProject, o => o.Ignore())
                .ForMember(d => d.SourceProjId, o => o.Ignore())
                .ForMember(d => d.SourceFastEditTitle, o => o.Ignore())
                .ForMember(d => d.DestinationId, o => o.Ignore())
                .ForMember(d => d.DestinationProject, o => o.Ignore())
                .ForMember(d => d.DestinationProjId, o => o.Ignore())
                .ForMember(d => d.DestinationFastEditTitle, o => o.Ignore())
                .ForMember(d => d.NbrFilesNotSecured, o => o.Ignore())
                .ForMember(d => d.NbrEscalations, o => o.Ignore())
                .ForMember(d => d.DateLastEscalated, o => o.Ignore())
                .ForMember(d => d.LastEscalationRuleId, o => o.Ignore())
                .ForMember(d => d.LastEscalationRule, o => o.Ignore())
                .ForMember(d => d.ActionId, o => o.Ignore())
                .ForMember(d => d.CustomValues, o => o.Ignore())
                .ForMember(d => d.FolderIsActive, o => o.Ignore())
                ;

            // Builds a Defect from a create request. Id is ignored and TestCaseId is always set to
            // 0, so neither can come from the request body. Creator, closer, resolver, timestamps,
            // names, counts and integration data are ignored too. Hours go through the same
            // decimal-to-float option as the other inbound maps, and StatusCode is mapped
            // explicitly.
            CreateMap<DefectPostRequest, Defect>()
                .ForMember(d => d.EstHrs, ConvertDecimalToFloat)
                .ForMember(d => d.ActHrs, ConvertDecimalToFloat)
                .ForMember(d => d.EstHrsRemaining, ConvertDecimalToFloat)
                .ForMember(d => d.PctComplete, o => o.MapFrom(s => s.PctComplete))
                // Keep ProjectId, otherwise it is defined by the user's URL and will be set to 0 (CreateUpdateDefect passes ProjectId to the stored procedure).
                .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjectId))
                .ForMember(d => d.StatusCode, o => o.MapFrom(s => s.StatusCode))
                .ForMember(d => d.NbrLinkedProjectTasks, o => o.Ignore())
                .ForMember(d => d.NbrLinkedTestConfigurations, o => o.Ignore())
                .ForMember(d => d.NbrLinkedContacts, o => o.Ignore())
                .ForMember(d => d.NbrLinkedBugs, o => o.Ignore())
                .ForMember(d => d.NbrLinkedReleases, o => o.Ignore())
                .ForMember(d => d.NbrLinkedFunctionalSpecs, o => o.Ignore())
                .ForMember(d => d.NbrLinkedTestSets, o => o.Ignore())
                .ForMember(d => d.NbrLinkedTests, o => o.Ignore())
                .ForMember(d => d.DataTruncated, o => o.Ignore())
                .ForMember(d => d.SourceID, o => o.Ignore())
                .ForMember(d => d.SourceProject, o => o.Ignore())
                .ForMember(d => d.SourceProjId, o => o.Ignore())
                .ForMember(d => d.SourceFastEditTitle, o => o.Ignore())
                .ForMember(d => d.DestinationId, o => o.Ignore())
                .ForMember(d => d.DestinationProject, o => o.Ignore())
                .ForMember(d => d.DestinationProjId, o => o.Ignore())
                .ForMember(d => d.DestinationFastEditTitle, o => o.Ignore())
                .ForMember(d => d.NbrFilesNotSecured, o => o.Ignore())
                .ForMember(d => d.NbrEscalations, o => o.Ignore())
                .ForMember(d => d.DateLastEscalated, o => o.Ignore())
                .ForMember(d => d.LastEscalationRuleId, o => o.Ignore())
                .ForMember(d => d.LastEscalationRule, o => o.Ignore())
                .ForMember(d => d.CreateUserId, o => o.Ignore())
                .ForMember(d => d.ClosedBy, o => o.Ignore())
                .ForMember(d => d.ResolvedBy, o => o.Ignore())
                .ForMember(d => d.OriginCode, o => o.Ignore())
                .ForMember(d => d.TestCaseId, o => o.MapFrom(s => 0))
                .ForMember(d => d.DateOpened, o => o.Ignore())
                .ForMember(d => d.DateResolved, o => o.Ignore())
                .ForMember(d => d.DateClosed, o => o.Ignore())
                .ForMember(d => d.DateUpdated, o => o.Ignore())
                .ForMember(d => d.DateCreated, o => o.Ignore())
                .ForMember(d => d.UpdateUserId, o => o.Ignore())
                .ForMember(d => d.ImportId, o => o.Ignore())
                .ForMember(d => d.AssignedToName, o => o.Ignore())
                .ForMember(d => d.OpenedByName, o => o.Ignore())
                .ForMember(d => d.OpenedByEmail, o => o.Ignore())
                .ForMember(d => d.OpenedByCompany, o => o.Ignore())
                .ForMember(d => d.ClosedByName, o => o.Ignore())
                .ForMember(d => d.ResolvedByName, o => o.Ignore())
                .ForMember(d => d.UserName, o => o.Ignore())
                .ForMember(d => d.OwnerName, o => o.Ignore())
                .ForMember(d => d.NotesDescription, o => o.Ignore())
                .ForMember(d => d.NbrNotes, o => o.Ignore())
                .ForMember(d => d.NbrEvents, o => o.Ignore())
                .ForMember(d => d.NbrTasks, o => o.Ignore())
                .ForMember(d => d.FolderName, o => o.Ignore())
                .ForMember(d => d.FolderIsActive, o => o.Ignore())
                .ForMember(d => d.NbrFiles, o => o.Ignore())
                .ForMember(d => d.CustomFields, o => o.Ignore())
                .ForMember(d => d.Id, o => o.Ignore())
                .ForMember(d => d.TypeCode, o => o.Ignore())
                .ForMember(d => d.CustomValues, o => o.Ignore())
                .ForMember(d => d.ActionId, o => o.Ignore())
                .ForMember(d => d.IntegrationKeys, o => o.Ignore())
                .ForMember(d => d.SynchedIds, o => o.Ignore())
                ;

            // Overlays a patch request onto a Defect. Each conditional member is copied only when
            // the request supplies it: reference values must be non-null and nullable values must
            // have a value; otherwise AutoMapper skips the assignment and the destination keeps
            // what it already holds. This gives a partial update only when the request is mapped
            // onto an already loaded Defect; mapping into a new Defect leaves every skipped member
            // at its default. ProjectId and Id are copied on every call.
            CreateMap<DefectPatchRequest, Defect>()
                .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjectId))
                .ForMember(d => d.Id, o => o.MapFrom(s => s.Id))
                .ForMember(d => d.StatusCode, o =>
                    {
                        // Only null means "not sent": an empty StatusCode string passes this check
                        // and overwrites the stored status.
                        o.Condition(s => s.StatusCode != null);
                    }
                 )
                .ForMember(d => d.ActHrs, ConvertDecimalToFloat)
                .ForMember(d => d.ActualResults, o =>
                {
                    // Condition is evaluated for each member at map time, after the source value
                    // is read, so a null ActualResults leaves the destination text untouched.
                    o.Condition(r => r.ActualResults != null);
                }
                )
                .ForMember(d => d.AssigneeUserId, o =>
                {
                    // A null AssigneeUserId keeps the current assignee, so this map offers no way
                    // to clear the assignee by sending null.
                    o.Condition(s => s.AssigneeUserId.HasValue);
                }
                )
                .ForMember(d => d.Description, o =>
                {
                    // Only null is skipped; sending an empty Description replaces the stored text
                    // with an empty one.
                    o.Condition(r => r.Description != null);
                }
                )
                .ForMember(d => d.EstHrs, ConvertDecimalToFloat)
                .ForMember(d => d.EstHrsRemaining, ConvertDecimalToFloat)
                .ForMember(d => d.ExpectedResults, o =>
                {
                    // ExpectedResults follows the same null-skip rule as ActualResults.
                    o.Condition(r => r.ExpectedResults != null);
                }
                )
                .ForMember(d => d.FolderId, o =>
                {
                    // No value keeps the current folder; any value, including 0, replaces it.
                    o.Condition(r => r.FolderId.HasValue);
                }
                )
                .ForMember(d => d.FunctionalAreaCode, o =>
                {
                    // FunctionalAreaCode is replaced only when the request carries a non-null
                    // code.
                    o.Condition(r => r.FunctionalAreaCode != null);
                }
                )
                .ForMember(d => d.ActStart, o =>
                {
                    // ActStart, ActFinish, EstStart and EstFinish are each gated on their own, so
                    // a patch may move a start without touching the matching finish.
                    o.Condition(r => r.ActStart.HasValue);
                }
                )
                .ForMember(d => d.ActFinish, o =>
                {
                    o.Condition(r => r.ActFinish.HasValue);
                }
                )
                .ForMember(d => d.EstStart, o =>
                {
                    o.Condition(r => r.EstStart.HasValue);
                }
                )
                .ForMember(d => d.EstFinish, o =>
                {
                    o.Condition(r => r.EstFinish.HasValue);
                }
                )
                .ForMember(d => d.HowFoundCode, o =>
                {
                    // HowFoundCode, IssueCode, ModuleCode and ResolutionCode share the null-skip
                    // rule of the text fields, each checked separately.
                    o.Condition(r => r.HowFoundCode != null);
                }
                )
                .ForMember(d => d.IssueCode, o =>
                {
                    o.Condition(r => r.IssueCode != null);
                }
                )
                .ForMember(d => d.ModuleCode, o =>
                {
                    o.Condition(r => r.ModuleCode != null);
                }
                )
                .ForMember(d => d.ResolutionCode, o =>
                {
                    o.Condition(r => r.ResolutionCode != null);
                }
                )
                .ForMember(d => d.PctComplete, o =>
                {
                    // An empty string maps to 0 and anything else must parse as an int: "40"
                    // becomes 40, while "abc" makes int.Parse throw a FormatException during
                    // mapping.
                    o.MapFrom(s => s.PctComplete == string.Empty ? 0 : int.Parse(s.PctComplete));
                    // PreCondition runs before the MapFrom, so a null PctComplete skips the field
                    // instead of reaching int.Parse.
                    o.PreCondition(r => r.PctComplete != null);
                }
                )
                .ForMember(d => d.PriorityCode, o =>
                {
                    // PriorityCode, like the other codes, overwrites only when non-null; an empty
                    // string still counts as supplied.
                    o.Condition(r => r.PriorityCode != null);
                }
                )
                .ForMember(d => d.Resolution, o =>
                {
                    // Resolution is free text, separate from ResolutionCode above, and each has
                    // its own null check.
                    o.Condition(r => r.Resolution != null);
                }
                )
                .ForMember(d => d.SeverityCode, o =>
                {
                    // SeverityCode is replaced only when the request sends a non-null value.
                    o.Condition(r => r.SeverityCode != null);
                }
                )
                .ForMember(d => d.SoftwareVersionCode, o =>
                {
                    // SoftwareVersionCode keeps its stored value whenever the request leaves it
                    // null.
                    o.Condition(r => r.SoftwareVersionCode != null);
                }
                )
                .ForMember(d => d.StatusCode, o =>
                {
                    o.Condition(r => r.StatusCode != null);
                }
                )
                .ForMember(d => d.StepsToRepro, o =>
                {
                    // StepsToRepro keeps its stored text unless the request sends a non-null
                    // value.
                    o.Condition(r => r.StepsToRepro != null);
                }
                )
                .ForMember(d => d.Title, o =>
                {
                    // A null Title keeps the existing title, while an empty one replaces it.
                    o.Condition(r => r.Title != null);
                }
                )
                .ForMember(d => d.OriginalId, o =>
                {
                    // HasValue rather than a zero test, so OriginalId 0 is applied as a real value
                    // while a missing one keeps the current value.
                    o.Condition(r => r.OriginalId.HasValue);
                }
                )
                .ForMember(d => d.OwnerUserId, o =>
                {
                    // OwnerUserId follows the same HasValue rule; the members after this one are
                    // ignored, so a patch never sets them.
                    o.Condition(r => r.OwnerUserId.HasValue);
                }
                )
                .ForMember(d => d.NbrLinkedProjectTasks, o => o.Ignore())
                .ForMember(d => d.NbrLinkedTestConfigurations, o => o.Ignore())
                .ForMember(d => d.NbrLinkedContacts, o => o.Ignore())
                .ForMember(d => d.NbrLinkedBugs, o => o.Ignore())
                .ForMember(d => d.NbrLinkedReleases, o => o.Ignore())
                .ForMember(d => d.NbrLinkedFunctionalSpecs, o => o.Ignore())
                .ForMember(d => d.NbrLinkedTestSets, o => o.Ignore())
                .ForMember(d => d.NbrLinkedTests, o => o.Ignore())
                .ForMember(d => d.DataTruncated, o => o.Ignore())
                .ForMember(d => d.SourceID, o => o.Ignore())
                .ForMember(d => d.SourceProject, o => o.Ignore())
                .ForMember(d => d.SourceProjId, o => o.Ignore())
                .ForMember(d => d.SourceFastEditTitle, o => o.Ignore())
                .ForMember(d => d.DestinationId, o => o.Ignore())
                .ForMember(d => d.DestinationProject, o => o.Ignore())
                .ForMember(d => d.DestinationProjId, o => o.Ignore())
                .ForMember(d => d.DestinationFastEditTitle, o => o.Ignore())
                .ForMember(d => d.NbrFilesNotSecured, o => o.Ignore())
                .ForMember(d => d.NbrEscalations, o => o.Ignore())
                .ForMember(d => d.DateLastEscalated, o => o.Ignore())
                .ForMember(d => d.LastEscalationRuleId, o => o.Ignore())
                .ForMember(d => d.LastEscalationRule, o => o.Ignore())
                .ForMember(d => d.ClosedBy, o => o.Ignore())
                .ForMember(d => d.ResolvedBy, o => o.Ignore())
                .ForMember(d => d.OriginCode, o => o.Ignore())
                .ForMember(d => d.TestCaseId, o => o.Ignore())
                .ForMember(d => d.DateOpened, o => o.Ignore())
                .ForMember(d => d.DateResolved, o => o.Ignore())
                .ForMember(d => d.DateClosed, o => o.Ignore())
                .ForMember(d => d.DateUpdated, o => o.Ignore())
                .ForMember(d => d.DateCreated, o => o.Ignore())
                .ForMember(d => d.UpdateUserId, o => o.Ignore())
                .ForMember(d => d.ImportId, o => o.Ignore())
                .ForMember(d => d.AssignedToName, o => o.Ignore())
                .ForMember(d => d.OpenedByName, o => o.Ignore())
                .ForMember(d => d.OpenedByEmail, o => o.Ignore())
                .ForMember(d => d.OpenedByCompany, o => o.Ignore())
                .ForMember(d => d.ClosedByName, o => o.Ignore())
                .ForMember(d => d.ResolvedByName, o => o.Ignore())
                .ForMember(d => d.UserName, o => o.Ignore())
                .ForMember(d => d.OwnerName, o => o.Ignore())
                .ForMember(d => d.NotesDescription, o => o.Ignore())
                .ForMember(d => d.NbrNotes, o => o.Ignore())
                .ForMember(d => d.NbrEvents, o => o.Ignore())
                .ForMember(d => d.NbrTasks, o => o.Ignore())
                .ForMember(d => d.FolderName, o => o.Ignore())
                .ForMember(d => d.FolderIsActive, o => o.Ignore())
                .ForMember(d => d.NbrFiles, o => o.Ignore())
                .ForMember(d => d.CustomFields, o => o.Ignore())
                .ForMember(d => d.TypeCode, o => o.Ignore())
                .ForMember(d => d.CustomValues, o => o.Ignore())
                .ForMember(d => d.CreateUserId, o => o.Ignore())
                .ForMember(d => d.ActionId, o => o.Ignore())
                .ForMember(d => d.IntegrationKeys, o => o.Ignore())
                .ForMember(d => d.SynchedIds, o => o.Ignore())
                .PatchCustomsToDomain();
        }
    }
}
