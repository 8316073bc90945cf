/*
 * Converts test run item data between the domain TestRunItem and two persistence shapes, a table
 * entity and a view entity, with one AutoMapper map in each direction for each shape. The table
 * maps carry only the columns a stored row holds. The view maps also carry project, automation,
 * tokenization, average run time and result file count. The same conventions recur in every map:
 * "Y"/"N" text flags become booleans, nullable keys and counts collapse to 0 in the domain object,
 * and a 0 turns back into null on the way out. AutoMapper pairs any member not listed with the
 * same-named member.
 */
using AutoMapper;
using ZALNETIA.Common;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;
using System;

namespace ZALNETIA.Core.Repository.Mapping
{
    /// <summary>
    /// Has no fields; all of its work is the map registration in the constructor, which takes
    /// effect only in a mapper configuration that includes this profile.
    /// </summary>
    public class TestRunItemProfile : Profile
    {
        /// <summary>
        /// Each conversion is defined in both directions, so a rule changed in one map needs the
        /// matching change in its reverse, or a round trip alters the value. For instance, "Y" is
        /// read as true and written back as "Y", but any other text, including "y" or null, is read
        /// as false and then written as "N". The four CreateMap calls do not depend on one another,
        /// so their order does not matter.
        /// </summary>
        public TestRunItemProfile()
        {
            #region TableTestRunItem -> TestRunItem
            // Reading a table row fills only the row's own fields. IsStoppedOnFail is true only
            // for the exact string "Y". A null TestId or SeqToken becomes 0, so a row with a null
            // TestId gives TestId 0. Two pairs differ in name: RunByHostId goes to HostId and Seq
            // goes to SequenceNumber. Every display, lookup, permission, child collection and
            // custom field is ignored. After this map those fields keep whatever the destination
            // object held, which is the type's defaults when AutoMapper creates a new one. Names,
            // release, configuration and Custom11 through Custom90 are therefore never populated
            // from the row.
            CreateMap<TableTestRunItem, TestRunItem>()
                .ForMember(d => d.Id, o => o.MapFrom(s => s.Id))
                .ForMember(d => d.TestRunId, o => o.MapFrom(s => s.TestRunId))
                .ForMember(d => d.IsStoppedOnFail, o => o.MapFrom(s => s.IsStoppedOnFail == "Y"))
                .ForMember(d => d.StatusCode, o => o.MapFrom(s => s.StatusCode))
                .ForMember(d => d.DateStarted, o => o.MapFrom(s => s.DateStarted))
                .ForMember(d => d.DateFinished, o => o.MapFrom(s => s.DateFinished))
                .ForMember(d => d.RunTime, o => o.MapFrom(s => s.RunTime))
                .ForMember(d => d.TestId, o => o.MapFrom(s => s.TestId ?? 0))
                .ForMember(d => d.Version, o => o.MapFrom(s => s.Version))
                .ForMember(d => d.IterationCnt, o => o.MapFrom(s => s.IterationCnt))
                .ForMember(d => d.RunByUserId, o => o.MapFrom(s => s.RunByUserId))
                .ForMember(d => d.StatusUpdatedBy, o => o.MapFrom(s => s.StatusUpdatedBy))
                .ForMember(d => d.HostId, o => o.MapFrom(s => s.RunByHostId)) 
                .ForMember(d => d.SequenceNumber, o => o.MapFrom(s => s.Seq))
                .ForMember(d => d.SeqToken, o => o.MapFrom(s => s.SeqToken ?? 0))


                .ForMember(d => d.TestPriority, o => o.Ignore())
                .ForMember(d => d.TestSetId, o => o.Ignore())
                .ForMember(d => d.ProjectId, o => o.Ignore())
                .ForMember(d => d.TestName, o => o.Ignore())
                .ForMember(d => d.RunTimeFormated, o => o.Ignore())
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
                .ForMember(d => d.IsTokenized, o => o.Ignore())
                .ForMember(d => d.LastRunDate, o => o.Ignore())
                .ForMember(d => d.TestRunStarted, o => o.Ignore())
                .ForMember(d => d.RunByUserName, o => o.Ignore())
                .ForMember(d => d.LastRunStatus, o => o.Ignore())
                .ForMember(d => d.StatusUpdatedByUserName, o => o.Ignore())
                .ForMember(d => d.TestRunResults, o => o.Ignore())
                .ForMember(d => d.Automations, o => o.Ignore())
                .ForMember(d => d.FileReport, o => o.Ignore())
                .ForMember(d => d.FileLog, o => o.Ignore())
                .ForMember(d => d.Automated, o => o.Ignore())
                .ForMember(d => d.TestHost, o => o.Ignore())
                .ForMember(d => d.NbrActualResultFiles, o => o.Ignore())
                .ForMember(d => d.CustomValues, o => o.Ignore())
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
                .ForMember(d => d.AllowContinueRun, o => o.Ignore())
                .ForMember(d => d.AllowRestartRun, o => o.Ignore())
                .ForMember(d => d.AllowViewRun, o => o.Ignore())
                ;

            // Writing back reverses those rules: true becomes "Y" and false becomes "N", and a
            // SeqToken or TestId of 0 becomes null. As a result, 0 and null both reach the row as
            // null. For example, a domain TestId of 0 that was read from a null column is written
            // as null again. SequenceNumber goes to Seq and HostId goes to RunByHostId. The
            // remaining row columns, such as Id, StatusCode, the dates and RunTime, are paired by
            // name. FormatVersion is ignored, so the entity's existing value is left in place, its
            // default when the entity is newly created.
            CreateMap<TestRunItem, TableTestRunItem>()
                .ForMember(d => d.IsStoppedOnFail, o => o.MapFrom(s => s.IsStoppedOnFail ? "Y" : "N"))
                .ForMember(d => d.Seq, o => o.MapFrom(s => s.SequenceNumber))
                .ForMember(d => d.SeqToken, o => o.MapFrom(s => s.SeqToken == 0 ? (int?)null : s.SeqToken))
                .ForMember(d => d.TestId, o => o.MapFrom(s => s.TestId == 0 ? (int?)null : s.TestId))
                .ForMember(d => d.RunByHostId, o => o.MapFrom(s => s.HostId))
                .ForMember(d => d.FormatVersion, o => o.Ignore())
                ;
            #endregion

            #region ViewTestRunItem -> TestRunItem
            // For the view shape, ProjectId goes to ProjId, and Automated and IsTokenized join
            // IsStoppedOnFail as "Y"/"N" flags. HostId and AvgRunTime are nullable on the domain
            // side and become 0 when null. This is the opposite of SeqToken and TestId, which
            // become null when they are 0. FileReport, FileLog and NbrActualResultFiles are not
            // copied into the view entity.
            CreateMap<TestRunItem, ViewTestRunItem>()
                .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId))
                .ForMember(d => d.TestRunId, o => o.MapFrom(s => s.TestRunId))
                .ForMember(d => d.Seq, o => o.MapFrom(s => s.SequenceNumber))
                .ForMember(d => d.IsStoppedOnFail, o => o.MapFrom(s => s.IsStoppedOnFail ? "Y" : "N"))
                .ForMember(d => d.RunByHostId, o => o.MapFrom(s => s.HostId ?? 0))
                .ForMember(d => d.Automated, o => o.MapFrom(s => s.Automated ? "Y" : "N"))
                .ForMember(d => d.FileReport, o => o.Ignore())
                .ForMember(d => d.FileLog, o => o.Ignore())
                .ForMember(d => d.SeqToken, o => o.MapFrom(s => s.SeqToken == 0 ? (int?)null : s.SeqToken))
                .ForMember(d => d.IsTokenized, o => o.MapFrom(s => s.IsTokenized ? "Y" : "N"))
                .ForMember(d => d.TestId, o => o.MapFrom(s => s.TestId == 0 ? (int?)null : s.TestId))
                .ForMember(d => d.AvgRunTime, o => o.MapFrom(s => s.AvgRunTime ?? 0))
                .ForMember(d => d.NbrActualResultFiles, o => o.Ignore())
                ;

            // Reading a view row applies the inverse rules. A null ProjId, SeqToken, TestId or
            // NbrActualResultFiles becomes 0, while a RunByHostId or AvgRunTime of 0 becomes null.
            // Each flag is true only for exactly "Y". Child collections, custom values and the
            // three Allow permissions are ignored, so this map leaves them unset. Example: a row
            // with RunByHostId 0 and AvgRunTime 0 yields HostId null and AvgRunTime null, and the
            // domain-to-view map turns both back into 0.
            CreateMap<ViewTestRunItem, TestRunItem>()
                .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId ?? 0))
                .ForMember(d => d.TestRunId, o => o.MapFrom(s => s.TestRunId))
                .ForMember(d => d.IsStoppedOnFail, o => o.MapFrom(s => s.IsStoppedOnFail == "Y"))
                .ForMember(d => d.IsTokenized, o => o.MapFrom(s => s.IsTokenized == "Y"))
                .ForMember(d => d.HostId, o => o.MapFrom(s => s.RunByHostId == 0 ? (int?)null : s.RunByHostId))
                .ForMember(d => d.TestRunResults, o => o.Ignore())
                .ForMember(d => d.Automations, o => o.Ignore())
                .ForMember(d => d.SequenceNumber, o => o.MapFrom(s => s.Seq))
                .ForMember(d => d.Automated, o => o.MapFrom(s => s.Automated == "Y"))
                .ForMember(d => d.SeqToken, o => o.MapFrom(s => s.SeqToken ?? 0))
                .ForMember(d => d.TestId, o => o.MapFrom(s => s.TestId ?? 0))
                .ForMember(d => d.AvgRunTime, o => o.MapFrom(s => s.AvgRunTime == 0 ? (int?)null : s.AvgRunTime))
                .ForMember(d => d.CustomValues, o => o.Ignore())
                .ForMember(d => d.AllowContinueRun, o => o.Ignore())
                .ForMember(d => d.AllowRestartRun, o => o.Ignore())
                .ForMember(d => d.AllowViewRun, o => o.Ignore())
                .ForMember(d => d.NbrActualResultFiles, o => o.MapFrom(s => s.NbrActualResultFiles ?? 0))
                ;
            #endregion
        }
    }
}
