/*
 * Registers the AutoMapper maps between the test set domain entity and its UI request and response
 * types. Reading goes from TestSet to a single-item response, with some values derived from the
 * parameter array. Writing goes the other way. The patch map copies only the values a request
 * actually carries onto an existing TestSet, while the post map builds a new entity and defaults
 * IsActive to true. In both request maps most calculated, audit and joined members are ignored, so
 * the caller's request cannot set them through these maps.
 */
using System.Linq;
using AutoMapper;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Mapping.Utils;
using ZALNETIA.Common.Domain.TestParams;
using ralbeRio.Service.Entity.UI.TestSet;

namespace ralbeRio.Service.Entity.Mapping
{
    /// <summary>
    /// The maps take effect only once this profile is added to a mapper configuration; it holds no
    /// state of its own.
    /// </summary>
    public class TestSetProfile : Profile
    {
        /// <summary>
        /// Each CreateMap returns a fluent expression that the ForMember rules chain onto.
        /// Destination members not named in a rule are filled by AutoMapper's same-name convention.
        /// </summary>
        public TestSetProfile()
        {
            // HostId is exposed as DefaultHostId and both parameter fields are derived from
            // TestSetParams. NbrTestParameters is 0 when the array is null or empty and its Length
            // otherwise, so three parameters give 3. The linking and active-run members are
            // ignored, so this map leaves them at whatever the response object already holds.
            CreateMap<TestSet, TestSetResponseSingle>()
                .ForMember(d => d.DefaultHostId, o => o.MapFrom(s => s.HostId))
                .ForMember(d => d.EntityHasParams, o => o.MapFrom((test, response) =>
                {
                    // A null array and an empty one both yield false; any element yields true. The
                    // response argument of the resolver is not used.
                    if (test.TestSetParams != null && test.TestSetParams.Any())
                    {
                        return true;
                    }

                    return false;
                }))
                .ForMember(d => d.NbrTestParameters, o => o.MapFrom((testSet, response) => 
                    testSet.TestSetParams == null || !testSet.TestSetParams.Any() ? 0 : testSet.TestSetParams.Length))
                .ForMember(d => d.LinkedItems, o => o.Ignore())
                .ForMember(d => d.LinkedItemId, o => o.Ignore())
                .ForMember(d => d.HasActiveTestRuns, o => o.Ignore())
                .ForMember(d => d.HasActiveTestRunsForCurrentUser, o => o.Ignore());

            // Patch semantics come from Condition: a member is assigned only when the request
            // supplies it, with HasValue for nullable values and a non-null check for references.
            // When mapped onto an existing TestSet, a request carrying only Title "X" changes
            // Title and nothing else. As a result, null here means "not supplied", and this map
            // cannot clear a field. Custom fields are handled by the PatchCustomsToDomain
            // extension at the end of the chain.
            CreateMap<TestSetPatchRequest, TestSet>()
                .ForMember(d => d.FolderId, o => o.Condition(r => r.FolderId.HasValue))
                .ForMember(d => d.OriginalId, o => o.Condition(r => r.OriginalId.HasValue))
                .ForMember(d => d.ImportId, o => o.Condition(r => r.ImportId.HasValue))
                .ForMember(d => d.OwnerUserId, o => o.Condition(r => r.OwnerUserId.HasValue))
                .ForMember(d => d.AssigneeUserId, o => o.Condition(r => r.AssigneeUserId.HasValue))
                .ForMember(d => d.IsActive, o => o.Condition(r => r.IsActive.HasValue))
                .ForMember(d => d.IsSequential, o => o.Condition(r => r.IsSequential.HasValue))
                .ForMember(d => d.EstStart, o => o.Condition(r => r.EstStart.HasValue))
                .ForMember(d => d.EstFinish, o => o.Condition(r => r.EstFinish.HasValue))
                .ForMember(d => d.ActStart, o => o.Condition(r => r.ActStart.HasValue))
                .ForMember(d => d.ActFinish, o => o.Condition(r => r.ActFinish.HasValue))
                .ForMember(d => d.PctComplete, o => o.Condition(r => r.PctComplete.HasValue))
                .ForMember(d => d.EstHrs, o => o.Condition(r => r.EstHrs.HasValue))
                .ForMember(d => d.ActHrs, o => o.Condition(r => r.ActHrs.HasValue))
                .ForMember(d => d.EstHrsRemaining, o => o.Condition(r => r.EstHrsRemaining.HasValue))
                .ForMember(d => d.HostId, o =>
                {
                    // The condition keeps a patch without DefaultHostId from overwriting the
                    // entity's current HostId with an empty value.
                    o.Condition(s => s.DefaultHostId.HasValue);
                    // An explicit source is needed because the names differ, so the naming
                    // convention would not pair DefaultHostId with HostId.
                    o.MapFrom(s => s.DefaultHostId);
                })
                .ForMember(d => d.DefaultHostName, o => o.Ignore())
                .ForMember(d => d.Title, o => o.Condition(r => r.Title != null))
                .ForMember(d => d.StatusCode, o => o.Condition(r => r.StatusCode != null))
                .ForMember(d => d.PriorityCode, o => o.Condition(r => r.PriorityCode != null))
                .ForMember(d => d.ExecutionType, o => o.Condition(r => r.ExecutionType != null))
                .ForMember(d => d.Description, o => o.Condition(r => r.Description != null))
                .ForMember(d => d.NbrLinkedProjectTasks, o => o.Ignore())
                .ForMember(d => d.NbrLinkedTestConfigurations, o => o.Ignore())
                .ForMember(d => d.NbrLinkedBugs, o => o.Ignore())
                .ForMember(d => d.NbrLinkedReleases, o => o.Ignore())
                .ForMember(d => d.NbrLinkedFunctionalSpecs, o => o.Ignore())
                .ForMember(d => d.NbrLinkedTestSchedules, o => o.Ignore())
                .ForMember(d => d.ProjName, o => o.Ignore())
                .ForMember(d => d.TestSetParams, o => o.Ignore())
                .ForMember(d => d.CustomFields, o => o.Ignore())
                .ForMember(d => d.CustomValues, o => o.Ignore())
                .ForMember(d => d.CreateUserId, o => o.Ignore())
                .ForMember(d => d.UpdateUserId, o => o.Ignore())
                .ForMember(d => d.DateCreated, o => o.Ignore())
                .ForMember(d => d.DateUpdated, o => o.Ignore())
                .ForMember(d => d.FolderName, o => o.Ignore())
                .ForMember(d => d.FolderIsActive, o => o.Ignore())
                .ForMember(d => d.AssignedToName, o => o.Ignore())
                .ForMember(d => d.UserName, o => o.Ignore())
                .ForMember(d => d.OwnerName, o => o.Ignore())
                .ForMember(d => d.NbrTests, o => o.Ignore())
                .ForMember(d => d.LastRunStatus, o => o.Ignore())
                .ForMember(d => d.LastRunDate, o => o.Ignore())
                .ForMember(d => d.LastRunByUserId, o => o.Ignore())
                .ForMember(d => d.LastRunByUserName, o => o.Ignore())
                .ForMember(d => d.NbrTimesRun, o => o.Ignore())
                .ForMember(d => d.AvgRunTime, o => o.Ignore())
                .ForMember(d => d.AvgRunTimeFormated, o => o.Ignore())
                .ForMember(d => d.NotesDescription, o => o.Ignore())
                .ForMember(d => d.NbrEscalations, o => o.Ignore())
                .ForMember(d => d.DateLastEscalated, o => o.Ignore())
                .ForMember(d => d.LastEscalationRuleId, o => o.Ignore())
                .ForMember(d => d.LastEscalationRule, o => o.Ignore())
                .ForMember(d => d.NbrFilesNotSecured, o => o.Ignore())
                .ForMember(d => d.NbrFiles, o => o.Ignore())
                .ForMember(d => d.NbrNotes, o => o.Ignore())
                .ForMember(d => d.NbrEvents, o => o.Ignore())
                .ForMember(d => d.LastRunReleaseId, o => o.Ignore())
                .ForMember(d => d.LastRunReleaseName, o => o.Ignore())
                .ForMember(d => d.LastRunTestConfigId, o => o.Ignore())
                .ForMember(d => d.LastRunTestConfigName, o => o.Ignore())
                .ForMember(d => d.AllowRun, o => o.Ignore())
                .ForMember(d => d.NbrSchedules, o => o.Ignore())
                .PatchCustomsToDomain<TestSetPatchRequest, TestSet>();

            // Maps a create request into a fresh TestSet. IsActive falls back to true when
            // omitted: null gives true, and an explicit false stays false. HostId is taken from
            // DefaultHostId without a condition, so an absent host maps as absent. Id, audit
            // stamps, counts, last-run data and joined names are ignored, so the new entity keeps
            // their initial values rather than values taken from the request.
            CreateMap<TestSetPostRequest, TestSet>()
                .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive.HasValue ? s.IsActive.Value : true))
                .ForMember(d => d.HostId, o => o.MapFrom(s => s.DefaultHostId))
                .ForMember(d => d.NbrLinkedProjectTasks, o => o.Ignore())
                .ForMember(d => d.NbrLinkedTestConfigurations, o => o.Ignore())
                .ForMember(d => d.NbrLinkedBugs, o => o.Ignore())
                .ForMember(d => d.NbrLinkedReleases, o => o.Ignore())
                .ForMember(d => d.NbrLinkedFunctionalSpecs, o => o.Ignore())
                .ForMember(d => d.NbrLinkedTestSchedules, o => o.Ignore())
                .ForMember(d => d.ProjName, o => o.Ignore())
                .ForMember(d => d.DefaultHostName, o => o.Ignore())
                .ForMember(d => d.TestSetParams, o => o.Ignore())
                .ForMember(d => d.CustomFields, o => o.Ignore())
                .ForMember(d => d.CustomValues, o => o.Ignore())
                .ForMember(d => d.CreateUserId, o => o.Ignore())
                .ForMember(d => d.UpdateUserId, o => o.Ignore())
                .ForMember(d => d.DateCreated, o => o.Ignore())
                .ForMember(d => d.DateUpdated, o => o.Ignore())
                .ForMember(d => d.Id, o => o.Ignore())
                .ForMember(d => d.FolderName, o => o.Ignore())
                .ForMember(d => d.FolderIsActive, o => o.Ignore())
                .ForMember(d => d.AssignedToName, o => o.Ignore())
                .ForMember(d => d.UserName, o => o.Ignore())
                .ForMember(d => d.OwnerName, o => o.Ignore())
                .ForMember(d => d.NbrTests, o => o.Ignore())
                .ForMember(d => d.LastRunStatus, o => o.Ignore())
                .ForMember(d => d.LastRunDate, o => o.Ignore())
                .ForMember(d => d.LastRunByUserId, o => o.Ignore())
                .ForMember(d => d.LastRunByUserName, o => o.Ignore())
                .ForMember(d => d.NbrTimesRun, o => o.Ignore())
                .ForMember(d => d.AvgRunTime, o => o.Ignore())
                .ForMember(d => d.AvgRunTimeFormated, o => o.Ignore())
                .ForMember(d => d.NotesDescription, o => o.Ignore())
                .ForMember(d => d.NbrEscalations, o => o.Ignore())
                .ForMember(d => d.DateLastEscalated, o => o.Ignore())
                .ForMember(d => d.LastEscalationRuleId, o => o.Ignore())
                .ForMember(d => d.LastEscalationRule, o => o.Ignore())
                .ForMember(d => d.NbrFilesNotSecured, o => o.Ignore())
                .ForMember(d => d.NbrFiles, o => o.Ignore())
                .ForMember(d => d.NbrNotes, o => o.Ignore())
                .ForMember(d => d.NbrEvents, o => o.Ignore())
                .ForMember(d => d.LastRunReleaseId, o => o.Ignore())
                .ForMember(d => d.LastRunReleaseName, o => o.Ignore())
                .ForMember(d => d.LastRunTestConfigId, o => o.Ignore())
                .ForMember(d => d.LastRunTestConfigName, o => o.Ignore())
                .ForMember(d => d.AllowRun, o => o.Ignore())
                .ForMember(d => d.NbrSchedules, o => o.Ignore());

            // No member rules are given here, so only members of ElementsForLinkingResponse whose
            // names match TestSet members are filled, by convention.
            CreateMap<TestSet, ElementsForLinkingResponse>();
        }
    }
}
