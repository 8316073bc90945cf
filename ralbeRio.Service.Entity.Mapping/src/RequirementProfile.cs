/*
 * Defines AutoMapper maps between the requirement entity and its request and response shapes.
 * Stored entities map out to a single-item response and to a linking-element response, while patch
 * and post requests map in to the entity. The patch map copies only the fields a caller supplied
 * and turns string hour and percent fields into numbers, so mapping a patch onto a loaded entity
 * changes just those fields. The post map copies same-named fields without null checks and sets
 * IsActive to true when it is omitted. Both request maps ignore entity members that a request must
 * not set.
 */
using AutoMapper;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Mapping.Utils;
using ralbeRio.Service.Entity.UI.Requirement;
using ZALNETIA.Common.Domain;
using ServiceStack;

namespace ralbeRio.Service.Entity.Mapping
{
    /// <summary>
    /// An AutoMapper Profile subclass whose maps take effect once the profile is added to a mapper
    /// configuration.
    /// </summary>
    public class RequirementProfile : Profile
    {
        public RequirementProfile()
        {
            #region db = repo response to service
            // OpenedBy is taken from the entity's CreateUserId. LinkedItems and LinkedItemId are
            // ignored, so this map leaves them at their defaults for other code to fill.
            CreateMap<Requirement, RequirementResponseSingle>()
                .ForMember(d => d.OpenedBy, o => o.MapFrom(s => s.CreateUserId))
                .ForMember(d => d.LinkedItems, o => o.Ignore())
                .ForMember(d => d.LinkedItemId, o => o.Ignore());
            #endregion

            #region request to service
            // Each Condition member is copied only when the request value is non-null, or has a
            // value for nullable types. Absent fields therefore keep the destination's existing
            // value when mapping onto a loaded entity; for example, a patch carrying only Title
            // changes only Title.
            CreateMap<RequirementPatchRequest, Requirement>()
                .ForMember(d => d.Title, o => o.Condition(r => r.Title != null))
                .ForMember(d => d.Keywords, o => o.Condition(r => r.Keywords != null))
                .ForMember(d => d.Grouping, o => o.Condition(r => r.Grouping != null))
                .ForMember(d => d.SubGrouping, o => o.Condition(r => r.SubGrouping != null))
                .ForMember(d => d.Description, o => o.Condition(r => r.Description != null))
                .ForMember(d => d.BusinessRule, o => o.Condition(r => r.BusinessRule != null))
                .ForMember(d => d.Comments, o => o.Condition(r => r.Comments != null))
                .ForMember(d => d.EstHrs,     o => {
                    // PreCondition is checked before the value is computed, so a null string skips
                    // the member and never reaches decimal.Parse. An empty string gives 0, and
                    // "7.5" gives 7.5 under a culture with a dot decimal separator. Non-numeric
                    // text throws FormatException out of the map.
                    o.MapFrom(s => s.EstHrs == string.Empty ? 0 : decimal.Parse(s.EstHrs));
                    o.PreCondition(r => r.EstHrs != null);
                })
                .ForMember(d => d.EstStart, o => o.Condition(s => s.EstStart.HasValue))
                .ForMember(d => d.EstFinish, o => o.Condition(s => s.EstFinish.HasValue))
                .ForMember(d => d.ActHrs, o => {
                    // ActHrs follows the same rule as EstHrs: null leaves the destination
                    // unchanged, empty becomes 0, and any other text is parsed.
                    o.MapFrom(s => s.ActHrs == string.Empty ? 0 : decimal.Parse(s.ActHrs));
                    o.PreCondition(r => r.ActHrs != null);
                })
                .ForMember(d => d.OriginalId, o => o.Condition(s => s.OriginalId.HasValue))
                .ForMember(d => d.ImportId, o => o.Condition(s => s.ImportId.HasValue))
                .ForMember(d => d.OwnerUserId, o => o.Condition(s => s.OwnerUserId.HasValue))
                .ForMember(d => d.AssigneeUserId, o => o.Condition(s => s.AssigneeUserId.HasValue))
                .ForMember(d => d.FolderId, o => o.Condition(s => s.FolderId.HasValue))
                .ForMember(d => d.EstHrsRemaining, o => {
                    // EstHrsRemaining uses the same null-skip, empty-to-zero, parse-otherwise rule
                    // as the other hour fields.
                    o.MapFrom(s => s.EstHrsRemaining == string.Empty ? 0 : decimal.Parse(s.EstHrsRemaining));
                    o.PreCondition(r => r.EstHrsRemaining != null);
                })
                .ForMember(d => d.PctComplete, o => {
                    // The percentage is parsed as an integer: "40" gives 40 and "" gives 0, while
                    // a fractional value such as "12.5" throws FormatException.
                    o.MapFrom(s => s.PctComplete == string.Empty ? 0 : int.Parse(s.PctComplete));
                    o.PreCondition(r => r.PctComplete != null);
                })
                .ForMember(d => d.ActStart, o => o.Condition(s => s.ActStart.HasValue))
                .ForMember(d => d.ActFinish, o => o.Condition(s => s.ActFinish.HasValue))
                .ForMember(d => d.StatusCode, o => {
                    // StatusCode is replaced only when the request sends a non-null code;
                    // otherwise the loaded entity keeps its current status.
                    o.Condition(r => r.StatusCode != null);
                })
                .ForMember(d => d.NbrLinkedProjectTasks, o => o.Ignore())
                .ForMember(d => d.NbrLinkedTestConfigurations, o => o.Ignore())
                .ForMember(d => d.NbrLinkedContacts, o => o.Ignore())
                .ForMember(d => d.NbrLinkedBugs, o => o.Ignore())
                .ForMember(d => d.NbrLinkedReleases, o => o.Ignore())
                .ForMember(d => d.NbrLinkedFunctionalSpecs, o => o.Ignore())
                .ForMember(d => d.NbrLinkedTestSets, o => o.Ignore())
                .ForMember(d => d.NbrLinkedTests, o => o.Ignore())
                .ForMember(d => d.DateUpdated, o => o.Ignore())
                .ForMember(d => d.DateCreated, o => o.Ignore())
                .ForMember(d => d.DateOpened, o => o.Ignore())
                .ForMember(d => d.UpdateUserId, o => o.Ignore())
                .ForMember(d => d.CreateUserId, o => o.Ignore())
                .ForMember(d => d.OpenedByName, o => o.Ignore())
                .ForMember(d => d.OpenedByEmail, o => o.Ignore())
                .ForMember(d => d.OpenedByCompany, o => o.Ignore())
                .ForMember(d => d.UserName, o => o.Ignore())
                .ForMember(d => d.OwnerName, o => o.Ignore())
                .ForMember(d => d.AssignedToName, o => o.Ignore())
                .ForMember(d => d.NotesDescription, o => o.Ignore())
                .ForMember(d => d.NbrFiles, o => o.Ignore())
                .ForMember(d => d.NbrFilesNotSecured, o => o.Ignore())
                .ForMember(d => d.NbrNotes, o => o.Ignore())
                .ForMember(d => d.NbrEvents, o => o.Ignore())
                .ForMember(d => d.NbrTasks, o => o.Ignore())
                .ForMember(d => d.NbrEscalations, o => o.Ignore())
                .ForMember(d => d.DateLastEscalated, o => o.Ignore())
                .ForMember(d => d.LastEscalationRuleId, o => o.Ignore())
                .ForMember(d => d.LastEscalationRule, o => o.Ignore())
                .ForMember(d => d.FolderName, o => o.Ignore())
                .ForMember(d => d.FolderIsActive, o => o.Ignore())
                .ForMember(d => d.ActionId, o => o.Ignore())
                .ForMember(d => d.CustomFields, o => o.Ignore())
                .ForMember(d => d.CustomValues, o => o.Ignore())
                .ForMember(d => d.IntegrationKeys, o => o.Ignore())
                .ForMember(d => d.SynchedIds, o => o.Ignore())
                .ForMember(d => d.IsActive, o => o.Condition(s => s.IsActive.HasValue))
                .PatchCustomsToDomain<RequirementPatchRequest, Requirement>();

            // Unlike the patch map, members without a rule are copied by name with no null checks,
            // so a null in the post request lands on the new entity.
            CreateMap<RequirementPostRequest, Requirement>()
                .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive.HasValue ? s.IsActive.Value : true))
                .ForMember(d => d.NbrLinkedProjectTasks, o => o.Ignore())
                .ForMember(d => d.NbrLinkedTestConfigurations, o => o.Ignore())
                .ForMember(d => d.NbrLinkedContacts, o => o.Ignore())
                .ForMember(d => d.NbrLinkedBugs, o => o.Ignore())
                .ForMember(d => d.NbrLinkedReleases, o => o.Ignore())
                .ForMember(d => d.NbrLinkedFunctionalSpecs, o => o.Ignore())
                .ForMember(d => d.NbrLinkedTestSets, o => o.Ignore())
                .ForMember(d => d.NbrLinkedTests, o => o.Ignore())
                .ForMember(d => d.Id, o => o.Ignore())
                .ForMember(d => d.DateUpdated, o => o.Ignore())
                .ForMember(d => d.DateCreated, o => o.Ignore())
                .ForMember(d => d.DateOpened, o => o.Ignore())
                .ForMember(d => d.UpdateUserId, o => o.Ignore())
                .ForMember(d => d.CreateUserId, o => o.Ignore())
                .ForMember(d => d.UserName, o => o.Ignore())
                .ForMember(d => d.OwnerName, o => o.Ignore())
                .ForMember(d => d.AssignedToName, o => o.Ignore())
                .ForMember(d => d.NotesDescription, o => o.Ignore())
                .ForMember(d => d.NbrFiles, o => o.Ignore())
                .ForMember(d => d.NbrNotes, o => o.Ignore())
                .ForMember(d => d.NbrEvents, o => o.Ignore())
                .ForMember(d => d.NbrTasks, o => o.Ignore())
                .ForMember(d => d.FolderName, o => o.Ignore())
                .ForMember(d => d.FolderIsActive, o => o.Ignore())
                .ForMember(d => d.OpenedByName, o => o.Ignore())
                .ForMember(d => d.OpenedByEmail, o => o.Ignore())
                .ForMember(d => d.OpenedByCompany, o => o.Ignore())
                .ForMember(d => d.NbrFilesNotSecured, o => o.Ignore())
                .ForMember(d => d.NbrEscalations, o => o.Ignore())
                .ForMember(d => d.DateLastEscalated, o => o.Ignore())
                .ForMember(d => d.LastEscalationRuleId, o => o.Ignore())
                .ForMember(d => d.LastEscalationRule, o => o.Ignore())
                .ForMember(d => d.ActionId, o => o.Ignore())
                .ForMember(d => d.IntegrationKeys, o => o.Ignore())
                .ForMember(d => d.SynchedIds, o => o.Ignore())
                .ForMember(d => d.CustomFields, o => o.Ignore())
                .ForMember(d => d.CustomValues, o => o.Ignore());
            #endregion


            #region database to common responses
            // Convention-only map: ElementsForLinkingResponse members are filled from same-named
            // entity members, with no custom rules.
            CreateMap<Requirement, ElementsForLinkingResponse>();
            #endregion
        }
    }
}
