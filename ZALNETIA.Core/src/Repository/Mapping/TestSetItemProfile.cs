/*
 * Defines AutoMapper conversions for a test set item in both directions between the domain
 * TestSetItem and two data shapes: the TableTestSetItem row and the wider ViewTestSetItem. Across
 * these maps, domain booleans become "Y"/"N" strings, and domain numbers of 0 (or
 * DateTime.MinValue for dates) become null; the reverse maps undo both. TestSetItemParams goes
 * through MappingUtil.MapSerializeObject toward the data shapes and
 * MappingUtil.MapDeserializeObject back. Values that reach the domain only through the view are
 * ignored when reading from the table.
 */
using System;
using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    /// <summary>
    /// An AutoMapper profile: once the mapper configuration loads it, each map built in the
    /// constructor becomes available to any mapper created from that configuration.
    /// </summary>
    public class TestSetItemProfile : Profile
    {
        /// <summary>
        /// Registers four maps, one per direction for the table and for the view. Each map is
        /// independent, so their order here does not matter. The same sentinel rule is used
        /// throughout: 0 or DateTime.MinValue in the domain means "no value" and is stored as null.
        /// A domain member that was really 0 therefore cannot be told apart from a missing one
        /// after a round trip. For example, AssigneeUserId 0 is written as null, and null is read
        /// back as 0.
        /// </summary>
        public TestSetItemProfile()
        {
            // Domain to table row. IsStoppedOnFail true is stored as "Y" and false as "N". A
            // HostId of 0 becomes a null DefaultHostId, and an AssigneeUserId of 0 becomes null;
            // any other value is copied, so 7 stays 7. TestSetItemParams is produced by passing
            // the whole source item to MappingUtil.MapSerializeObject. Members with no ForMember
            // line here are filled by AutoMapper's usual same-name matching.
            this.CreateMap<TestSetItem, TableTestSetItem>()
                .ForMember(d => d.IsStoppedOnFail, o => o.MapFrom(s => s.IsStoppedOnFail ? "Y" : "N"))
                .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive ? "Y" : "N"))
                .ForMember(d => d.DefaultHostId, o => o.MapFrom(s => s.HostId == 0 ? null : s.HostId))
                .ForMember(d => d.AssigneeUserId, o => o.MapFrom(s => s.AssigneeUserId == 0 ? null : (int?)s.AssigneeUserId))
                .ForMember(d => d.TestSetItemParams, o => o.MapFrom(MappingUtil.MapSerializeObject))
                ;

            // Table row to domain. Id through UpdateUserId are mapped explicitly by name, which
            // gives the same result as convention. A null AssigneeUserId becomes 0, and
            // DefaultHostId feeds HostId. Only the exact string "Y" yields true, so "N", null, "y"
            // or " Y" all read as false. Every member the table row cannot supply is ignored: test
            // details, run statistics, escalation data, names, and Custom1 to Custom90. Because of
            // that, AutoMapper configuration validation does not report them as unmapped. On a
            // newly created TestSetItem those members keep their default values, such as 0, false
            // or null. Map from the view instead when they are needed.
            this.CreateMap<TableTestSetItem, TestSetItem>()
                .ForMember(d => d.Id, o => o.MapFrom(s => s.Id))
                .ForMember(d => d.TestSetId, o => o.MapFrom(s => s.TestSetId))
                .ForMember(d => d.TestId, o => o.MapFrom(s => s.TestId))
                .ForMember(d => d.Seq, o => o.MapFrom(s => s.Seq))
                .ForMember(d => d.DateCreated, o => o.MapFrom(s => s.DateCreated))
                .ForMember(d => d.DateUpdated, o => o.MapFrom(s => s.DateUpdated))
                .ForMember(d => d.CreateUserId, o => o.MapFrom(s => s.CreateUserId))
                .ForMember(d => d.UpdateUserId, o => o.MapFrom(s => s.UpdateUserId))
                .ForMember(d => d.AssigneeUserId, o => o.MapFrom(s => s.AssigneeUserId ?? 0))
                .ForMember(d => d.HostId, o => o.MapFrom(s => s.DefaultHostId))
                .ForMember(d => d.IsStoppedOnFail, o => o.MapFrom(s => s.IsStoppedOnFail == "Y"))
                .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive == "Y"))
                .ForMember(d => d.TestSetItemParams, o => o.MapFrom(MappingUtil.MapDeserializeObject))
                .ForMember(d => d.AllowEdit, o => o.Ignore())
                .ForMember(d => d.TestAssigneeUserId, o => o.Ignore())
                .ForMember(d => d.IsAutomated, o => o.Ignore())
                .ForMember(d => d.DefaultHostName, o => o.Ignore())
                .ForMember(d => d.FolderName, o => o.Ignore())
                .ForMember(d => d.FolderIsActive, o => o.Ignore())
                .ForMember(d => d.AssignedToName, o => o.Ignore())
                .ForMember(d => d.UserName, o => o.Ignore())
                .ForMember(d => d.OwnerName, o => o.Ignore())
                .ForMember(d => d.LastRunByName, o => o.Ignore())
                .ForMember(d => d.Version, o => o.Ignore())
                .ForMember(d => d.ProjectId, o => o.Ignore())
                .ForMember(d => d.FolderId, o => o.Ignore())
                .ForMember(d => d.Title, o => o.Ignore())
                .ForMember(d => d.StatusCode, o => o.Ignore())
                .ForMember(d => d.ExecutionType, o => o.Ignore())
                .ForMember(d => d.TestType, o => o.Ignore())
                .ForMember(d => d.Priority, o => o.Ignore())
                .ForMember(d => d.Description, o => o.Ignore())
                .ForMember(d => d.TestDateCreated, o => o.Ignore())
                .ForMember(d => d.TestDateUpdated, o => o.Ignore())
                .ForMember(d => d.TestCreateUserId, o => o.Ignore())
                .ForMember(d => d.TestUpdateUserId, o => o.Ignore())
                .ForMember(d => d.OwnerUserId, o => o.Ignore())
                .ForMember(d => d.OriginalId, o => o.Ignore())
                .ForMember(d => d.ImportId, o => o.Ignore())
                .ForMember(d => d.ScriptSourceId, o => o.Ignore())
                .ForMember(d => d.IsTokenized, o => o.Ignore())
                .ForMember(d => d.TokenFileTitle, o => o.Ignore())
                .ForMember(d => d.TestTokens, o => o.Ignore())
                .ForMember(d => d.IterationCnt, o => o.Ignore())
                .ForMember(d => d.NbrFailStatus, o => o.Ignore())
                .ForMember(d => d.NbrPassStatus, o => o.Ignore())
                .ForMember(d => d.AvgRunTime, o => o.Ignore())
                .ForMember(d => d.AvgRunTimeFormated, o => o.Ignore())
                .ForMember(d => d.NbrTimesRun, o => o.Ignore())
                .ForMember(d => d.LastRunByUserId, o => o.Ignore())
                .ForMember(d => d.LastRunTestSet, o => o.Ignore())
                .ForMember(d => d.LastRunTestSetTitle, o => o.Ignore())
                .ForMember(d => d.LastRunDate, o => o.Ignore())
                .ForMember(d => d.LastRunStatus, o => o.Ignore())
                .ForMember(d => d.LastRunReleaseName, o => o.Ignore())
                .ForMember(d => d.LastRunTestConfigName, o => o.Ignore())
                .ForMember(d => d.NbrSteps, o => o.Ignore())
                .ForMember(d => d.NotesDescription, o => o.Ignore())
                .ForMember(d => d.NbrEscalations, o => o.Ignore())
                .ForMember(d => d.DateLastEscalated, o => o.Ignore())
                .ForMember(d => d.LastEscalationRuleId, o => o.Ignore())
                .ForMember(d => d.LastEscalationRule, o => o.Ignore())
                .ForMember(d => d.NbrFilesNotSecured, o => o.Ignore())
                .ForMember(d => d.NbrFiles, o => o.Ignore())
                .ForMember(d => d.NbrNotes, o => o.Ignore())
                .ForMember(d => d.NbrEvents, o => o.Ignore())
                .ForMember(d => d.ScriptName, o => o.Ignore())
                .ForMember(d => d.TestIsActive, o => o.Ignore())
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
                .ForMember(d => d.CustomValues, o => o.Ignore())
                ;

            //view
            this.CreateMap<TestSetItem, ViewTestSetItem>()
                .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId == 0 ? null : (int?)s.ProjectId))
                .ForMember(d => d.IsAutomated, o => o.MapFrom(s => s.IsAutomated ? "Y" : "N"))
                .ForMember(d => d.IsStoppedOnFail, o => o.MapFrom(s => s.IsStoppedOnFail ? "Y" : "N"))
                .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive ? "Y" : "N"))
                .ForMember(d => d.IsTokenized, o => o.MapFrom(s => s.IsTokenized ? "Y" : "N"))
                .ForMember(d => d.DefaultHostId, o => o.MapFrom(s => s.HostId == 0 ? null : s.HostId))
                .ForMember(d => d.AssigneeUserId, o => o.MapFrom(s => s.AssigneeUserId == 0 ? null : (int?)s.AssigneeUserId))
                .ForMember(d => d.DefaultHostName, o => o.MapFrom(s => s.DefaultHostName))
                .ForMember(d => d.AvgRunTime, o => o.MapFrom(s => s.AvgRunTime == 0 ? null : (int?)s.AvgRunTime))
                .ForMember(d => d.FolderId, o => o.MapFrom(s => s.FolderId == 0 ? null : (int?)s.FolderId))
                .ForMember(d => d.FolderIsActive, o => o.MapFrom(s => s.FolderIsActive ? "Y" : "N"))
                .ForMember(d => d.ImportId, o => o.MapFrom(s => s.ImportId == 0 ? null : (int?)s.ImportId))
                .ForMember(d => d.IterationCnt, o => o.MapFrom(s => s.IterationCnt == 0 ? null : (int?)s.IterationCnt))
                .ForMember(d => d.LastRunByUserId, o => o.MapFrom(s => s.LastRunByUserId == 0 ? null : (int?)s.LastRunByUserId))
                .ForMember(d => d.LastRunDate, o => o.MapFrom(s => s.LastRunDate == DateTime.MinValue ? null : (DateTime?)s.LastRunDate))
                .ForMember(d => d.LastRunTestSet, o => o.MapFrom(s => s.LastRunTestSet == 0 ? null : (int?)s.LastRunTestSet))
                .ForMember(d => d.NbrEscalations, o => o.MapFrom(s => s.NbrEscalations == 0 ? null : (int?)s.NbrEscalations))
                .ForMember(d => d.NbrEvents, o => o.MapFrom(s => s.NbrEvents == 0 ? null : (int?)s.NbrEvents))
                .ForMember(d => d.NbrFailStatus, o => o.MapFrom(s => s.NbrFailStatus == 0 ? null : (int?)s.NbrFailStatus))
                .ForMember(d => d.NbrFiles, o => o.MapFrom(s => s.NbrFiles == 0 ? null : (int?)s.NbrFiles))
                .ForMember(d => d.NbrFilesNotSecured, o => o.MapFrom(s => s.NbrFilesNotSecured == 0 ? null : (int?)s.NbrFilesNotSecured))
                .ForMember(d => d.NbrNotes, o => o.MapFrom(s => s.NbrNotes == 0 ? null : (int?)s.NbrNotes))
                .ForMember(d => d.NbrPassStatus, o => o.MapFrom(s => s.NbrPassStatus == 0 ? null : (int?)s.NbrPassStatus))
                .ForMember(d => d.NbrSteps, o => o.MapFrom(s => s.NbrSteps == 0 ? null : (int?)s.NbrSteps))
                .ForMember(d => d.NbrTimesRun, o => o.MapFrom(s => s.NbrTimesRun == 0 ? null : (int?)s.NbrTimesRun))
                .ForMember(d => d.OriginalId, o => o.MapFrom(s => s.OriginalId == 0 ? null : (int?)s.OriginalId))
                .ForMember(d => d.OwnerUserId, o => o.MapFrom(s => s.OwnerUserId == 0 ? null : (int?)s.OwnerUserId))
                .ForMember(d => d.ScriptSourceId, o => o.MapFrom(s => s.ScriptSourceId == 0 ? null : (int?)s.ScriptSourceId))
                .ForMember(d => d.TestCreateUserId, o => o.MapFrom(s => s.TestCreateUserId == 0 ? null : (int?)s.TestCreateUserId))
                .ForMember(d => d.TestDateCreated, o => o.MapFrom(s => s.TestDateCreated == DateTime.MinValue ? null : (DateTime?)s.TestDateCreated))
                .ForMember(d => d.TestDateUpdated, o => o.MapFrom(s => s.TestDateUpdated == DateTime.MinValue ? null : (DateTime?)s.TestDateUpdated))
                .ForMember(d => d.TestUpdateUserId, o => o.MapFrom(s => s.TestUpdateUserId == 0 ? null : (int?)s.TestUpdateUserId))
                .ForMember(d => d.Version, o => o.MapFrom(s => s.Version == 0 ? null : (int?)s.Version))
                .ForMember(d => d.TestIsActive, o => o.MapFrom(s => s.TestIsActive ? "Y" : "N"))
                .ForMember(d => d.TestAssigneeUserId, o => o.MapFrom(s => s.TestAssigneeUserId == 0 ? null : (int?)s.TestAssigneeUserId))
                .ForMember(d => d.TestSetItemParams, o => o.MapFrom(MappingUtil.MapSerializeObject))
                ;


            // View row to domain, which reverses the domain-to-view map above. That earlier map
            // renames ProjectId to ProjId and HostId to DefaultHostId, turns each 0 count, id and
            // version into null, and turns DateTime.MinValue dates into null. Here nullable ints
            // fall back to 0, so a null NbrSteps reads as 0, and nullable dates fall back to
            // DateTime.MinValue. Flags are true only for "Y". FolderIsActive is the exception: it
            // is also true when null, so an item with no folder counts as being in an active
            // folder. Members not listed, such as Title, Description and Custom1 to Custom90, map
            // by name. CustomValues and AllowEdit are left untouched.
            this.CreateMap<ViewTestSetItem, TestSetItem>()
                .ForMember(d => d.CustomValues, o => o.Ignore())
                .ForMember(d => d.IsAutomated, o => o.MapFrom(s => s.IsAutomated == "Y"))
                .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId ?? 0))
                .ForMember(d => d.IsStoppedOnFail, o => o.MapFrom(s => s.IsStoppedOnFail == "Y"))
                .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive == "Y"))
                .ForMember(d => d.AssigneeUserId, o => o.MapFrom(s => s.AssigneeUserId ?? 0))
                .ForMember(d => d.IsTokenized, o => o.MapFrom(s => s.IsTokenized == "Y"))
                .ForMember(d => d.HostId, o => o.MapFrom(s => s.DefaultHostId))
                .ForMember(d => d.AvgRunTime, o => o.MapFrom(s => s.AvgRunTime ?? 0))
                .ForMember(d => d.FolderId, o => o.MapFrom(s => s.FolderId ?? 0))
                .ForMember(d => d.FolderIsActive, o => o.MapFrom(s => s.FolderIsActive == "Y" || s.FolderIsActive == null))
                .ForMember(d => d.ImportId, o => o.MapFrom(s => s.ImportId ?? 0))
                .ForMember(d => d.IterationCnt, o => o.MapFrom(s => s.IterationCnt ?? 0))
                .ForMember(d => d.LastRunByUserId, o => o.MapFrom(s => s.LastRunByUserId ?? 0))
                .ForMember(d => d.LastRunDate, o => o.MapFrom(s => s.LastRunDate ?? DateTime.MinValue))
                .ForMember(d => d.LastRunTestSet, o => o.MapFrom(s => s.LastRunTestSet ?? 0))
                .ForMember(d => d.NbrEscalations, o => o.MapFrom(s => s.NbrEscalations ?? 0))
                .ForMember(d => d.NbrEvents, o => o.MapFrom(s => s.NbrEvents ?? 0))
                .ForMember(d => d.NbrFailStatus, o => o.MapFrom(s => s.NbrFailStatus ?? 0))
                .ForMember(d => d.NbrFiles, o => o.MapFrom(s => s.NbrFiles ?? 0))
                .ForMember(d => d.NbrFilesNotSecured, o => o.MapFrom(s => s.NbrFilesNotSecured ?? 0))
                .ForMember(d => d.NbrNotes, o => o.MapFrom(s => s.NbrNotes ?? 0))
                .ForMember(d => d.NbrPassStatus, o => o.MapFrom(s => s.NbrPassStatus ?? 0))
                .ForMember(d => d.NbrSteps, o => o.MapFrom(s => s.NbrSteps ?? 0))
                .ForMember(d => d.NbrTimesRun, o => o.MapFrom(s => s.NbrTimesRun ?? 0))
                .ForMember(d => d.OriginalId, o => o.MapFrom(s => s.OriginalId ?? 0))
                .ForMember(d => d.OwnerUserId, o => o.MapFrom(s => s.OwnerUserId ?? 0))
                .ForMember(d => d.ScriptSourceId, o => o.MapFrom(s => s.ScriptSourceId ?? 0))
                .ForMember(d => d.TestCreateUserId, o => o.MapFrom(s => s.TestCreateUserId ?? 0))
                .ForMember(d => d.TestDateCreated, o => o.MapFrom(s => s.TestDateCreated ?? DateTime.MinValue))
                .ForMember(d => d.TestDateUpdated, o => o.MapFrom(s => s.TestDateUpdated ?? DateTime.MinValue))
                .ForMember(d => d.TestUpdateUserId, o => o.MapFrom(s => s.TestUpdateUserId ?? 0))
                .ForMember(d => d.Version, o => o.MapFrom(s => s.Version ?? 0))
                .ForMember(d => d.TestIsActive, o => o.MapFrom(s => s.TestIsActive == "Y"))
                .ForMember(d => d.TestAssigneeUserId, o => o.MapFrom(s => s.TestAssigneeUserId ?? 0))
                .ForMember(d => d.TestSetItemParams, o => o.MapFrom(MappingUtil.MapDeserializeObject))
                .ForMember(d => d.AllowEdit, o => o.Ignore())
                ;
        }
    }
}
