/*
 * Defines the AutoMapper mappings between the test run item domain entity and its UI request and
 * response shapes. Two maps read a TestRunItem into a list response and a single-item response,
 * renaming the id, sequence and host members. Two maps write patch requests back onto a
 * TestRunItem. The general patch map copies a field only when the request supplies it, and it
 * ignores every member from Custom1 to Custom90. The custom-fields patch map ignores the standard
 * fields instead and leaves the custom members to name matching and the chained
 * PatchCustomsToDomain call. Host and user ids use 0 to mean "none" toward the UI side: the list
 * response turns a null host into 0, and the general patch turns 0 back into null.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.Mapping.Utils;
using ralbeRio.Service.Entity.TestRunner.TestRunItem;
using ralbeRio.Service.Entity.UI.TestRunItem;

namespace ralbeRio.Service.Entity.Mapping
{
    /// <summary>
    /// Groups all four TestRunItem mappings in one profile. None of them takes effect until this
    /// profile is added to a mapper configuration.
    /// </summary>
    public class TestRunItemProfile : Profile
    {
        /// <summary>
        /// Each CreateMap registers one source-to-destination pair, and members not named in a map
        /// are matched by AutoMapper's same-name convention. Ignore marks a destination member as
        /// deliberately unmapped, so configuration validation does not report it. When mapping onto
        /// an existing object, an ignored member keeps its current value. When the mapper creates
        /// the object, it stays at its default.
        /// </summary>
        public TestRunItemProfile()
        {
            // Builds the list-style response. RunByHostId uses HostId ?? 0, so an item with no
            // host is reported as 0 rather than null; the general patch map below reverses this by
            // turning 0 into null. The four ignored members get no value from this map, so they
            // hold defaults unless code outside this profile sets them after mapping.
            CreateMap<TestRunItem, TestRunItemResponse>()
                .ForMember(d => d.TestRunItemId, o => o.MapFrom(s => s.Id))
                .ForMember(d => d.Seq, o => o.MapFrom(s => s.SequenceNumber))
                .ForMember(d => d.RunByHostId, o => o.MapFrom(s => s.HostId ?? 0))
                .ForMember(d => d.RunTimeFormatted, o => o.Ignore())
                .ForMember(d => d.AvgRunTimeFormatted, o => o.Ignore())
                .ForMember(d => d.NbrFiles, o => o.Ignore())
                .ForMember(d => d.TestCallsOtherTest, o => o.Ignore())
                ;

            // Builds the single-item response. Unlike the list map, HostId is passed to
            // RunByHostId without the ?? 0 fallback, and the id is left to same-name matching. A
            // change to how "no host" is shown must therefore be made in both response maps.
            CreateMap<TestRunItem, TestRunItemResponseSingle>()
                .ForMember(d => d.Seq, o => o.MapFrom(s => s.SequenceNumber))
                .ForMember(d => d.RunByHostId, o => o.MapFrom(s => s.HostId))
                ;

            // Maps a custom-fields patch onto a TestRunItem. Every standard domain member,
            // including Id, CustomValues and HostId, is ignored, so this map cannot change
            // identity, status, timing or host data. None of Custom1 to Custom90 is ignored here.
            // Those members are left to same-name matching and to the PatchCustomsToDomain
            // extension chained at the end. This is the reverse of the general patch map, which
            // ignores the custom members, so the two maps split custom and standard fields between
            // them. Any new standard member on TestRunItem should be ignored here, or this map
            // could start writing it.
            CreateMap<TestRunItemPatchCustomFieldsRequest, TestRunItem>()
                .ForMember(d => d.Id, o => o.Ignore())
                .ForMember(d => d.TestPriority, o => o.Ignore())
                .ForMember(d => d.TestSetId, o => o.Ignore())
                .ForMember(d => d.TestRunId, o => o.Ignore())
                .ForMember(d => d.TestId, o => o.Ignore())
                .ForMember(d => d.TestName, o => o.Ignore())
                .ForMember(d => d.Version, o => o.Ignore())
                .ForMember(d => d.SequenceNumber, o => o.Ignore())
                .ForMember(d => d.SeqToken, o => o.Ignore())
                .ForMember(d => d.StatusCode, o => o.Ignore())
                .ForMember(d => d.DateStarted, o => o.Ignore())
                .ForMember(d => d.DateFinished, o => o.Ignore())
                .ForMember(d => d.RunTime, o => o.Ignore())
                .ForMember(d => d.RunTimeFormated, o => o.Ignore())
                .ForMember(d => d.IsStoppedOnFail, o => o.Ignore())
                .ForMember(d => d.LastRunByName, o => o.Ignore())
                .ForMember(d => d.ReleaseId, o => o.Ignore())
                .ForMember(d => d.ReleaseName, o => o.Ignore())
                .ForMember(d => d.TestConfigId, o => o.Ignore())
                .ForMember(d => d.ConfigurationName, o => o.Ignore())
                .ForMember(d => d.TestSetName, o => o.Ignore())
                .ForMember(d => d.AvgRunTime, o => o.Ignore())
                .ForMember(d => d.AvgRunTimeFormated, o => o.Ignore())
                .ForMember(d => d.FolderName, o => o.Ignore())
                .ForMember(d => d.TestDescription, o => o.Ignore())
                .ForMember(d => d.LastRunDate, o => o.Ignore())
                .ForMember(d => d.IterationCnt, o => o.Ignore())
                .ForMember(d => d.IsTokenized, o => o.Ignore())
                .ForMember(d => d.TestRunStarted, o => o.Ignore())
                .ForMember(d => d.RunByUserId, o => o.Ignore())
                .ForMember(d => d.RunByUserName, o => o.Ignore())
                .ForMember(d => d.LastRunStatus, o => o.Ignore())
                .ForMember(d => d.StatusUpdatedBy, o => o.Ignore())
                .ForMember(d => d.StatusUpdatedByUserName, o => o.Ignore())
                .ForMember(d => d.TestRunResults, o => o.Ignore())
                .ForMember(d => d.Automations, o => o.Ignore())
                .ForMember(d => d.HostId, o => o.Ignore())
                .ForMember(d => d.FileReport, o => o.Ignore())
                .ForMember(d => d.FileLog, o => o.Ignore())
                .ForMember(d => d.Automated, o => o.Ignore())
                .ForMember(d => d.TestHost, o => o.Ignore())
                .ForMember(d => d.CustomValues, o => o.Ignore())
                .ForMember(d => d.AllowContinueRun, o => o.Ignore())
                .ForMember(d => d.AllowRestartRun, o => o.Ignore())
                .ForMember(d => d.AllowViewRun, o => o.Ignore())
                .ForMember(d => d.NbrActualResultFiles, o => o.Ignore())
                .PatchCustomsToDomain();

            // Applies a general patch. Id comes from TestRunItemId, and each conditional member is
            // copied only when the request carries a value. A null nullable field is skipped, and
            // so is a string that is null, empty or whitespace, leaving the target's current value
            // in place. For example, LastRunBy of "   " leaves LastRunByName unchanged, so a patch
            // cannot blank that field. HostId and RunByUserId work in three cases. A value of null
            // skips the member. A value of 0 passes the condition and is then mapped to null,
            // which clears it. A value of 7 is stored as 7. StatusCode, CustomValues and all
            // ninety Custom members are ignored, so status codes and custom fields are never
            // changed through this map; the custom members are handled by the custom-fields map
            // above.
            CreateMap<TestRunItemPatchRequest, TestRunItem>()
                .ForMember(d => d.Id, o => o.MapFrom(r=>  r.TestRunItemId))
                .ForMember(d => d.TestPriority, o => o.Ignore())
                .ForMember(d => d.TestSetId, o => o.Ignore())
                .ForMember(d => d.TestRunId, o => o.Ignore())
                .ForMember(d => d.Version, o => o.Ignore())
                .ForMember(d => d.SeqToken, o => o.Ignore())
                .ForMember(d => d.DateStarted, o => o.Ignore())
                .ForMember(d => d.DateFinished, o => o.Ignore())
                .ForMember(d => d.RunTimeFormated, o => o.Ignore())
                .ForMember(d => d.ReleaseId, o => o.Ignore())
                .ForMember(d => d.ReleaseName, o => o.Ignore())
                .ForMember(d => d.TestConfigId, o => o.Ignore())
                .ForMember(d => d.ConfigurationName, o => o.Ignore())
                .ForMember(d => d.TestSetName, o => o.Ignore())
                .ForMember(d => d.AvgRunTime, o => o.Ignore())
                .ForMember(d => d.AvgRunTimeFormated, o => o.Ignore())
                .ForMember(d => d.FolderName, o => o.Ignore())
                .ForMember(d => d.TestDescription, o => o.Ignore())
                .ForMember(d => d.IterationCnt, o => o.Ignore())
                .ForMember(d => d.IsTokenized, o => o.Ignore())
                .ForMember(d => d.TestRunStarted, o => o.Ignore())
                .ForMember(d => d.RunByUserName, o => o.Ignore())
                .ForMember(d => d.StatusUpdatedBy, o => o.Ignore())
                .ForMember(d => d.StatusUpdatedByUserName, o => o.Ignore())
                .ForMember(d => d.TestRunResults, o => o.Ignore())
                .ForMember(d => d.Automations, o => o.Ignore())
                .ForMember(d => d.FileReport, o => o.Ignore())
                .ForMember(d => d.FileLog, o => o.Ignore())
                .ForMember(d => d.Automated, o => o.Ignore())
                .ForMember(d => d.TestHost, o => o.Ignore())
                .ForMember(d => d.AllowContinueRun, o => o.Ignore())
                .ForMember(d => d.AllowRestartRun, o => o.Ignore())
                .ForMember(d => d.AllowViewRun, o => o.Ignore())
                .ForMember(d => d.SequenceNumber, o => { o.Condition(s=> s.Seq.HasValue); o.MapFrom(s=> s.Seq); })
                .ForMember(d => d.TestId, o => { o.Condition(s => s.TestId.HasValue); o.MapFrom(s => s.TestId); })
                .ForMember(d => d.RunTime, o => { o.Condition(s => s.RunTime.HasValue); o.MapFrom(s => s.RunTime); })
                .ForMember(d => d.IsStoppedOnFail, o => { o.Condition(s => s.Critical.HasValue); o.MapFrom(s => s.Critical); })
                .ForMember(d => d.LastRunByName, o => { o.Condition(s => !string.IsNullOrWhiteSpace(s.LastRunBy)); o.MapFrom(s => s.LastRunBy); })
                .ForMember(d => d.LastRunStatus, o => { o.Condition(s => !string.IsNullOrWhiteSpace(s.LastRunStatus)); o.MapFrom(s => s.LastRunStatus); })
                .ForMember(d => d.TestName, o => { o.Condition(s => !string.IsNullOrWhiteSpace(s.TestName)); o.MapFrom(s => s.TestName); })
                .ForMember(d => d.StatusCode, o => o.Ignore())
                .ForMember(d => d.LastRunDate, o => { o.Condition(s => s.DateLastRun.HasValue); o.MapFrom(s => s.DateLastRun); })
                .ForMember(d => d.HostId, o => { o.Condition(s => s.RunByHostId.HasValue); o.MapFrom(s => s.RunByHostId == 0 ? null : s.RunByHostId); })
                .ForMember(d => d.RunByUserId, o => { o.Condition(s => s.RunByUserId.HasValue); o.MapFrom(s => s.RunByUserId == 0 ? null : s.RunByUserId); })
                .ForMember(d => d.NbrActualResultFiles, o => o.Ignore())
                .ForMember(d => d.CustomValues, o => o.Ignore())
                .ForMember(d => d.Custom1, o => o.Ignore())
                .ForMember(d => d.Custom2, o => o.Ignore())
                .ForMember(d => d.Custom3, o => o.Ignore())
                .ForMember(d => d.Custom4, o => o.Ignore())
                .ForMember(d => d.Custom5, o => o.Ignore())
                .ForMember(d => d.Custom6, o => o.Ignore())
                .ForMember(d => d.Custom7, o => o.Ignore())
                .ForMember(d => d.Custom8, o => o.Ignore())
                .ForMember(d => d.Custom9, o => o.Ignore())
                .ForMember(d => d.Custom10, o => o.Ignore())
                .ForMember(d => d.Custom11, o => o.Ignore())
                .ForMember(d => d.Custom12, o => o.Ignore())
                .ForMember(d => d.Custom13, o => o.Ignore())
                .ForMember(d => d.Custom14, o => o.Ignore())
                .ForMember(d => d.Custom15, o => o.Ignore())
                .ForMember(d => d.Custom16, o => o.Ignore())
                .ForMember(d => d.Custom17, o => o.Ignore())
                .ForMember(d => d.Custom18, o => o.Ignore())
                .ForMember(d => d.Custom19, o => o.Ignore())
                .ForMember(d => d.Custom20, o => o.Ignore())
                .ForMember(d => d.Custom21, o => o.Ignore())
                .ForMember(d => d.Custom22, o => o.Ignore())
                .ForMember(d => d.Custom23, o => o.Ignore())
                .ForMember(d => d.Custom24, o => o.Ignore())
                .ForMember(d => d.Custom25, o => o.Ignore())
                .ForMember(d => d.Custom26, o => o.Ignore())
                .ForMember(d => d.Custom27, o => o.Ignore())
                .ForMember(d => d.Custom28, o => o.Ignore())
                .ForMember(d => d.Custom29, o => o.Ignore())
                .ForMember(d => d.Custom30, o => o.Ignore())
                .ForMember(d => d.Custom31, o => o.Ignore())
                .ForMember(d => d.Custom32, o => o.Ignore())
                .ForMember(d => d.Custom33, o => o.Ignore())
                .ForMember(d => d.Custom34, o => o.Ignore())
                .ForMember(d => d.Custom35, o => o.Ignore())
                .ForMember(d => d.Custom36, o => o.Ignore())
                .ForMember(d => d.Custom37, o => o.Ignore())
                .ForMember(d => d.Custom38, o => o.Ignore())
                .ForMember(d => d.Custom39, o => o.Ignore())
                .ForMember(d => d.Custom40, o => o.Ignore())
                .ForMember(d => d.Custom41, o => o.Ignore())
                .ForMember(d => d.Custom42, o => o.Ignore())
                .ForMember(d => d.Custom43, o => o.Ignore())
                .ForMember(d => d.Custom44, o => o.Ignore())
                .ForMember(d => d.Custom45, o => o.Ignore())
                .ForMember(d => d.Custom46, o => o.Ignore())
                .ForMember(d => d.Custom47, o => o.Ignore())
                .ForMember(d => d.Custom48, o => o.Ignore())
                .ForMember(d => d.Custom49, o => o.Ignore())
                .ForMember(d => d.Custom50, o => o.Ignore())
                .ForMember(d => d.Custom51, o => o.Ignore())
                .ForMember(d => d.Custom52, o => o.Ignore())
                .ForMember(d => d.Custom53, o => o.Ignore())
                .ForMember(d => d.Custom54, o => o.Ignore())
                .ForMember(d => d.Custom55, o => o.Ignore())
                .ForMember(d => d.Custom56, o => o.Ignore())
                .ForMember(d => d.Custom57, o => o.Ignore())
                .ForMember(d => d.Custom58, o => o.Ignore())
                .ForMember(d => d.Custom59, o => o.Ignore())
                .ForMember(d => d.Custom60, o => o.Ignore())
                .ForMember(d => d.Custom61, o => o.Ignore())
                .ForMember(d => d.Custom62, o => o.Ignore())
                .ForMember(d => d.Custom63, o => o.Ignore())
                .ForMember(d => d.Custom64, o => o.Ignore())
                .ForMember(d => d.Custom65, o => o.Ignore())
                .ForMember(d => d.Custom66, o => o.Ignore())
                .ForMember(d => d.Custom67, o => o.Ignore())
                .ForMember(d => d.Custom68, o => o.Ignore())
                .ForMember(d => d.Custom69, o => o.Ignore())
                .ForMember(d => d.Custom70, o => o.Ignore())
                .ForMember(d => d.Custom71, o => o.Ignore())
                .ForMember(d => d.Custom72, o => o.Ignore())
                .ForMember(d => d.Custom73, o => o.Ignore())
                .ForMember(d => d.Custom74, o => o.Ignore())
                .ForMember(d => d.Custom75, o => o.Ignore())
                .ForMember(d => d.Custom76, o => o.Ignore())
                .ForMember(d => d.Custom77, o => o.Ignore())
                .ForMember(d => d.Custom78, o => o.Ignore())
                .ForMember(d => d.Custom79, o => o.Ignore())
                .ForMember(d => d.Custom80, o => o.Ignore())
                .ForMember(d => d.Custom81, o => o.Ignore())
                .ForMember(d => d.Custom82, o => o.Ignore())
                .ForMember(d => d.Custom83, o => o.Ignore())
                .ForMember(d => d.Custom84, o => o.Ignore())
                .ForMember(d => d.Custom85, o => o.Ignore())
                .ForMember(d => d.Custom86, o => o.Ignore())
                .ForMember(d => d.Custom87, o => o.Ignore())
                .ForMember(d => d.Custom88, o => o.Ignore())
                .ForMember(d => d.Custom89, o => o.Ignore())
                .ForMember(d => d.Custom90, o => o.Ignore())
                ;
        }
    }
}
