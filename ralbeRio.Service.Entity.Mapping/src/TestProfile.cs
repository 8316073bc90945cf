/*
 * Defines the AutoMapper conversions between the Test domain entity and the UI request and
 * response types used to create, patch, list and link tests. Outbound maps fill derived fields
 * such as parameter counts and rename HostId to DefaultHostId. Inbound maps copy only what a
 * client may set, ignoring counters, audit fields and names that the request types do not supply.
 * The post map builds a fresh Test, while the patch map is built for overlaying onto an existing
 * one, where a skipped member keeps its current value. The long Ignore lists leave no unmatched
 * destination member, which AutoMapper configuration validation would otherwise report.
 */
using AutoMapper;
using System.Linq;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.Mapping.Utils;

namespace ralbeRio.Service.Entity.Mapping
{
    /// <summary>
    /// Holds no state of its own; every map is registered on the base Profile while the constructor
    /// runs, so the maps exist once an instance has been added to a mapper configuration.
    /// </summary>
    public class TestProfile : Profile
    {
        /// <summary>
        /// Maps are keyed by source and destination type pair, so the order of the CreateMap calls
        /// below does not change which map a call uses. In the response map, a Test whose
        /// TestParams is null or empty gets EntityHasParams false and NbrTestParameters 0, while
        /// one with three parameters gets true and 3. The post map turns a missing IsActive into
        /// true, ignores Id, and always sets Version to 1, whatever the request holds. The
        /// test-set-item map fixes IsTestSetItemActive to true and IsStoppedOnFail to false, and
        /// copies the test's Id and audit fields into the Test-prefixed members.
        /// </summary>
        public TestProfile()
        {
            // ===================================================================
            // Domain.Test =======================================================
            CreateMap<Test, UI.Test.TestResponseSingle>()
                .ForMember(d => d.DefaultHostId, o => { o.MapFrom(s => s.HostId); })
                .ForMember(d => d.EntityHasParams, o => { o.MapFrom((test, response) => test.TestParams != null && test.TestParams.Any()); })
                .ForMember(d => d.NbrTestParameters, o => { o.MapFrom((test, response) => test.TestParams == null || !test.TestParams.Any() ? 0 : test.TestParams.Length); })
                .ForMember(d => d.LinkedItems, o => { o.Ignore(); })
                .ForMember(d => d.LinkedItemId, o => { o.Ignore(); })
                .ForMember(d => d.HasActiveTestRuns, o => { o.Ignore(); })
                .ForMember(d => d.HasActiveTestRunsForCurrentUser, o => { o.Ignore(); });

            // Has no member configuration, so only members whose names and types match by
            // AutoMapper convention are copied from the Test.
            CreateMap<Test, Common.ElementsForLinkingResponse>();

            // ===================================================================
            // Domain.Test ==========================================================
            CreateMap<UI.Test.TestPostRequest, Test>()
            .ForMember(d => d.IsActive, o => { o.MapFrom(s => s.IsActive.HasValue ? s.IsActive.Value : true); })
            .ForMember(d => d.HostId, o => { o.MapFrom(s => s.DefaultHostId); })

            .ForMember(d => d.NbrLinkedProjectTasks, o => { o.Ignore(); })
            .ForMember(d => d.NbrLinkedTestConfigurations, o => { o.Ignore(); })
            .ForMember(d => d.NbrLinkedBugs, o => { o.Ignore(); })
            .ForMember(d => d.NbrLinkedReleases, o => { o.Ignore(); })
            .ForMember(d => d.NbrLinkedFunctionalSpecs, o => { o.Ignore(); })
            .ForMember(d => d.NbrLinkedTests, o => { o.Ignore(); })
            .ForMember(d => d.NbrLinkedTestSchedules, o => { o.Ignore(); })
            .ForMember(d => d.NbrLinkedContacts, o => { o.Ignore(); })
            .ForMember(d => d.TestParams, o => { o.Ignore(); })
            .ForMember(d => d.DateCreated, o => { o.Ignore(); })
            .ForMember(d => d.DateUpdated, o => { o.Ignore(); })
            .ForMember(d => d.CreateUserId, o => { o.Ignore(); })
            .ForMember(d => d.NbrSteps, o => { o.Ignore(); })
            .ForMember(d => d.NbrTimesRun, o => { o.Ignore(); })
            .ForMember(d => d.NbrPassStatus, o => { o.Ignore(); })
            .ForMember(d => d.NbrNotes, o => { o.Ignore(); })
            .ForMember(d => d.NbrFilesNotSecured, o => { o.Ignore(); })
            .ForMember(d => d.NbrFiles, o => { o.Ignore(); })
            .ForMember(d => d.NbrFailStatus, o => { o.Ignore(); })
            .ForMember(d => d.NbrEvents, o => { o.Ignore(); })
            .ForMember(d => d.NbrEscalations, o => { o.Ignore(); })
            .ForMember(d => d.AvgRunTime, o => { o.Ignore(); })
            .ForMember(d => d.AvgRunTimeFormated, o => { o.Ignore(); })
             .ForMember(d => d.DateLastEscalated, o => { o.Ignore(); })
            .ForMember(d => d.LastEscalationRuleId, o => { o.Ignore(); })
            .ForMember(d => d.LastEscalationRule, o => { o.Ignore(); })
            .ForMember(d => d.LastRunByUserId, o => { o.Ignore(); })
            .ForMember(d => d.LastRunDate, o => { o.Ignore(); })
            .ForMember(d => d.LastRunStatus, o => { o.Ignore(); })
            .ForMember(d => d.LastRunTestSet, o => { o.Ignore(); })
            .ForMember(d => d.LastRunTestSetTitle, o => { o.Ignore(); })
            .ForMember(d => d.NotesDescription, o => { o.Ignore(); })
            .ForMember(d => d.UpdateUserId, o => { o.Ignore(); })
            .ForMember(d => d.IsAutomated, o => { o.Ignore(); })
            .ForMember(d => d.FolderName, o => { o.Ignore(); })
            .ForMember(d => d.FolderIsActive, o => { o.Ignore(); })
            .ForMember(d => d.AssignedToName, o => { o.Ignore(); })
            .ForMember(d => d.UserName, o => { o.Ignore(); })
            .ForMember(d => d.OwnerName, o => { o.Ignore(); })
            .ForMember(d => d.LastRunByName, o => { o.Ignore(); })
            .ForMember(d => d.Steps, o => { o.Ignore(); })
            .ForMember(d => d.ExpectedResult, o => { o.Ignore(); })
            .ForMember(d => d.LastRunTestConfigId, o => { o.Ignore(); })
            .ForMember(d => d.LastRunTestConfigName, o => { o.Ignore(); })
            .ForMember(d => d.LastRunReleaseId, o => { o.Ignore(); })
            .ForMember(d => d.LastRunReleaseName, o => { o.Ignore(); })
            .ForMember(d => d.ScriptName, o => { o.Ignore(); })
            .ForMember(d => d.CustomFields, o => { o.Ignore(); })
            .ForMember(d => d.TestStep, o => { o.Ignore(); })
            .ForMember(d => d.DefaultHostName, o => { o.Ignore(); })
            .ForMember(d => d.NbrSchedules, o => { o.Ignore(); })
            .ForMember(d => d.NbrAutomations, o => { o.Ignore(); })
            .ForMember(d => d.CustomValues, o => { o.Ignore(); })
            .ForMember(d => d.Id, o => { o.Ignore(); })
            .ForMember(d => d.Version, o => { o.MapFrom(x => 1); });

            // ==================================================================
            CreateMap<UI.Test.TestPatchRequest, Test>()
            .ForMember(d => d.ProjectId, o =>
            {
                // Has no Condition, unlike most of the members below, so the request's ProjectId
                // is always written, even when mapping onto an existing Test.
                o.MapFrom(s => s.ProjectId);
            })
            .ForMember(d => d.Id, o =>
            {
                // Also unconditional: the patch's Id replaces the destination Id, so the caller
                // must send the Id of the test being updated.
                o.MapFrom(s => s.Id);
            })
            .ForMember(d => d.StatusCode, o =>
            {
                // A Condition that returns false skips the member, so the destination keeps its
                // current value. For example, a patch that omits StatusCode leaves the stored
                // status unchanged, while mapping into a new Test leaves the default. The source
                // value comes from the same-named request member.
                o.Condition(s => s.StatusCode != null);
            })
            .ForMember(d => d.Version, o =>
            {
                // Version is nullable on the request, so HasValue stands for "sent". A Version of
                // 4 overwrites the stored value, and a missing one leaves it alone.
                o.Condition(s => s.Version.HasValue);
            })
            .ForMember(d => d.FolderId, o =>
            {
                // The folder moves only when FolderId is present, so a patch cannot clear the
                // folder by sending null.
                o.Condition(s => s.FolderId.HasValue);
            })
            .ForMember(d => d.Title, o =>
            {
                // An empty string is not null, so sending "" still overwrites the title. Only an
                // omitted Title is skipped.
                o.Condition(s => s.Title != null);
            })
            .ForMember(d => d.IsActive, o =>
            {
                // Checking HasValue lets a patch set IsActive to false explicitly. A plain
                // truthiness check would treat false the same as "not sent".
                o.Condition(s => s.IsActive.HasValue);
            })
            .ForMember(d => d.ExecutionType, o =>
            {
                // A reference-typed member, so null means "leave the current execution type as it
                // is".
                o.Condition(s => s.ExecutionType != null);
            })
            .ForMember(d => d.TestType, o =>
            {
                // Same null-means-unchanged rule as ExecutionType.
                o.Condition(s => s.TestType != null);
            })
            .ForMember(d => d.Priority, o =>
            {
                // Null leaves Priority unchanged. Any non-null value, including an empty one,
                // replaces it.
                o.Condition(s => s.Priority != null);
            })
            .ForMember(d => d.Description, o =>
            {
                // Null leaves Description unchanged, so a patch can blank it only with a non-null
                // empty value.
                o.Condition(s => s.Description != null);
            })
            .ForMember(d => d.AssigneeUserId, o =>
            {
                // Assignment changes only when the request carries a value. There is no way
                // through this map to unassign by sending null.
                o.Condition(s => s.AssigneeUserId.HasValue);
            })
            .ForMember(d => d.OriginalId, o =>
            {
                // Written only when present, so omitting it preserves whatever OriginalId the
                // entity already has.
                o.Condition(s => s.OriginalId.HasValue);
            })
            .ForMember(d => d.ImportId, o =>
            {
                // Same rule as OriginalId: applied only when HasValue is true.
                o.Condition(s => s.ImportId.HasValue);
            })
            .ForMember(d => d.ScriptSourceId, o =>
            {
                // Applied only when HasValue is true. An absent ScriptSourceId keeps the current
                // link.
                o.Condition(s => s.ScriptSourceId.HasValue);
            })
            .ForMember(d => d.IsTokenized, o =>
            {
                // Nullable bool, so an explicit false is applied and only an omitted value is
                // skipped.
                o.Condition(s => s.IsTokenized.HasValue);
            })
            .ForMember(d => d.IterationCnt, o =>
            {
                // Nullable, so an explicit 0 is written, and only a missing count leaves the
                // current one.
                o.Condition(s => s.IterationCnt.HasValue);
            })
            .ForMember(d => d.TokenFileTitle, o =>
            {
                // Null-checked like the other reference members. A non-null value replaces the
                // stored title.
                o.Condition(s => s.TokenFileTitle != null);
            })
            .ForMember(d => d.TestTokens, o =>
            {
                // The whole TestTokens value replaces the stored one when it is non-null. The map
                // has no per-item merge.
                o.Condition(s => s.TestTokens != null);
            })
            .ForMember(d => d.HostId, o =>
            {
                // The destination name differs from the request name, so this member needs both a
                // Condition and a MapFrom. The Condition is evaluated first: with DefaultHostId 5
                // the HostId becomes 5, and with null the existing HostId is kept.
                o.Condition(s => s.DefaultHostId.HasValue);
                // Without this MapFrom, AutoMapper would look for a source member named HostId
                // instead of DefaultHostId.
                o.MapFrom(s => s.DefaultHostId);
            })
            .ForMember(d => d.OwnerUserId, o =>
            {
                // This is the last conditional member. After it come the ignored server-maintained
                // members, and the chain ends by passing the map to PatchCustomsToDomain from the
                // Utils namespace.
                o.Condition(s => s.OwnerUserId.HasValue);
            })
            .ForMember(d => d.NbrLinkedProjectTasks, o => { o.Ignore(); })
            .ForMember(d => d.NbrLinkedTestConfigurations, o => { o.Ignore(); })
            .ForMember(d => d.NbrLinkedBugs, o => { o.Ignore(); })
            .ForMember(d => d.NbrLinkedReleases, o => { o.Ignore(); })
            .ForMember(d => d.NbrLinkedFunctionalSpecs, o => { o.Ignore(); })
            .ForMember(d => d.NbrLinkedTests, o => { o.Ignore(); })
            .ForMember(d => d.NbrLinkedTestSchedules, o => { o.Ignore(); })
            .ForMember(d => d.NbrLinkedContacts, o => { o.Ignore(); })
            .ForMember(d => d.TestParams, o => { o.Ignore(); })
            .ForMember(d => d.DateCreated, o => { o.Ignore(); })
            .ForMember(d => d.DateUpdated, o => { o.Ignore(); })
            .ForMember(d => d.CreateUserId, o => { o.Ignore(); })
            .ForMember(d => d.NbrSteps, o => { o.Ignore(); })
            .ForMember(d => d.NbrTimesRun, o => { o.Ignore(); })
            .ForMember(d => d.NbrPassStatus, o => { o.Ignore(); })
            .ForMember(d => d.NbrNotes, o => { o.Ignore(); })
            .ForMember(d => d.NbrFilesNotSecured, o => { o.Ignore(); })
            .ForMember(d => d.NbrFiles, o => { o.Ignore(); })
            .ForMember(d => d.NbrFailStatus, o => { o.Ignore(); })
            .ForMember(d => d.NbrEvents, o => { o.Ignore(); })
            .ForMember(d => d.NbrEscalations, o => { o.Ignore(); })
            .ForMember(d => d.AvgRunTime, o => { o.Ignore(); })
            .ForMember(d => d.AvgRunTimeFormated, o => { o.Ignore(); })
             .ForMember(d => d.DateLastEscalated, o => { o.Ignore(); })
            .ForMember(d => d.LastEscalationRuleId, o => { o.Ignore(); })
            .ForMember(d => d.LastEscalationRule, o => { o.Ignore(); })
            .ForMember(d => d.LastRunByUserId, o => { o.Ignore(); })
            .ForMember(d => d.LastRunDate, o => { o.Ignore(); })
            .ForMember(d => d.LastRunStatus, o => { o.Ignore(); })
            .ForMember(d => d.LastRunTestSet, o => { o.Ignore(); })
            .ForMember(d => d.LastRunTestSetTitle, o => { o.Ignore(); })
            .ForMember(d => d.NotesDescription, o => { o.Ignore(); })
            .ForMember(d => d.UpdateUserId, o => { o.Ignore(); })
            .ForMember(d => d.IsAutomated, o => { o.Ignore(); })
            .ForMember(d => d.FolderName, o => { o.Ignore(); })
            .ForMember(d => d.FolderIsActive, o => { o.Ignore(); })
            .ForMember(d => d.AssignedToName, o => { o.Ignore(); })
            .ForMember(d => d.UserName, o => { o.Ignore(); })
            .ForMember(d => d.OwnerName, o => { o.Ignore(); })
            .ForMember(d => d.LastRunByName, o => { o.Ignore(); })
            .ForMember(d => d.Steps, o => { o.Ignore(); })
            .ForMember(d => d.ExpectedResult, o => { o.Ignore(); })
            .ForMember(d => d.LastRunTestConfigId, o => { o.Ignore(); })
            .ForMember(d => d.LastRunTestConfigName, o => { o.Ignore(); })
            .ForMember(d => d.LastRunReleaseId, o => { o.Ignore(); })
            .ForMember(d => d.LastRunReleaseName, o => { o.Ignore(); })
            .ForMember(d => d.ScriptName, o => { o.Ignore(); })
            .ForMember(d => d.CustomFields, o => { o.Ignore(); })
            .ForMember(d => d.TestStep, o => { o.Ignore(); })
            .ForMember(d => d.DefaultHostName, o => { o.Ignore(); })
            .ForMember(d => d.NbrSchedules, o => { o.Ignore(); })
            .ForMember(d => d.NbrAutomations, o => { o.Ignore(); })
            .ForMember(d => d.CustomValues, o => { o.Ignore(); })
            .PatchCustomsToDomain();

            // ===================================================================
            // Domain.Test ==========================================================
            CreateMap<Test, UI.TestSetItem.TestSetItemResponseSingle>()
                .ForMember(d => d.Id, o => { o.Ignore(); })
                .ForMember(d => d.Seq, o => { o.Ignore(); })
                .ForMember(d => d.IsTestSetItemActive, o => { o.MapFrom(s => true); })
                .ForMember(d => d.TestIsActive, o => { o.MapFrom(s => s.IsActive); })
                .ForMember(d => d.IsStoppedOnFail, o => { o.MapFrom(s => false); })
                .ForMember(d => d.TestId, o => { o.MapFrom(s => s.Id); })
                .ForMember(d => d.DateCreated, o => { o.Ignore(); })
                .ForMember(d => d.DateUpdated, o => { o.Ignore(); })
                .ForMember(d => d.CreateUserId, o => { o.Ignore(); })
                .ForMember(d => d.UpdateUserId, o => { o.Ignore(); })
                .ForMember(d => d.DefaultHostId, o => { o.MapFrom(s => s.HostId); })
                .ForMember(d => d.TestDateCreated, o => { o.MapFrom(s => s.DateCreated); })
                .ForMember(d => d.TestDateUpdated, o => { o.MapFrom(s => s.DateUpdated); })
                .ForMember(d => d.TestCreateUserId, o => { o.MapFrom(s => s.CreateUserId); })
                .ForMember(d => d.TestUpdateUserId, o => { o.MapFrom(s => s.UpdateUserId); })
                .ForMember(d => d.TestSetId, o => { o.Ignore(); })
                .ForMember(d => d.AllowEdit, o => { o.Ignore(); })
                .ForMember(d => d.TestParams, o => { o.Ignore(); });
        }
    }
}
