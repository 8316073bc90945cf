using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.TestParams;
using ZALNETIA.Core.Repository.Entity.DbModels;
using System;
using System.Collections.Generic;



namespace ZALNETIA.Core.Repository.Mapping
{
    /// <summary>
    /// AutoMapper picks up this profile and runs its constructor once, so every map below is built
    /// from the rules set there.
    /// </summary>
    public class TestRunProfile : Profile
    {
        /// <summary>
        /// Each CreateMap call declares one direction. A maintainer adding a member to TestRun must
        /// either map it or Ignore it in each map that targets TestRun. Otherwise AutoMapper
        /// configuration validation reports it as unmapped.
        /// </summary>
        public TestRunProfile()
        {
            // Reads a table row into the domain object. A null ProjId becomes 0. IsSequential is
            // true only for the exact text "Y", so "N", null or lowercase "y" all read as false.
            // The counts, RunTime and TestSetId default to 0, and a null DateFinished becomes
            // DateTime.MinValue. For example, an unfinished row with DateFinished null, NbrSkipped
            // null and TestSetId null reads as MinValue, 0 and 0. The table holds no names, host
            // details, CBT data or run permissions, so those members are ignored and must be
            // filled by other code. A null or empty TestRunParams string yields an empty list
            // rather than calling the deserializer.
            CreateMap<TableTestRun, TestRun>()
                .ForMember(d => d.ProjectId, o => { o.MapFrom(s => (s.ProjId == null) ? 0 : (int?)s.ProjId); })
                .ForMember(d => d.IsSequential, o => o.MapFrom(s => s.IsSequential == "Y"))
                .ForMember(d => d.DateFinished, o => o.MapFrom(s => s.DateFinished ?? DateTime.MinValue))

                .ForMember(d => d.NbrPassed, o => o.MapFrom(s => s.NbrPassed ?? 0))
                .ForMember(d => d.NbrFailed, o => o.MapFrom(s => s.NbrFailed ?? 0))
                .ForMember(d => d.NbrBlocked, o => o.MapFrom(s => s.NbrBlocked ?? 0))
                .ForMember(d => d.NbrAwaitingRun, o => o.MapFrom(s => s.NbrAwaitingRun ?? 0))
                .ForMember(d => d.NbrSkipped, o => o.MapFrom(s => s.NbrSkipped ?? 0))
                .ForMember(d => d.NbrNotApplicable, o => o.MapFrom(s => s.NbrNotApplicable ?? 0))

                .ForMember(d => d.RunTime, o => o.MapFrom(s => s.RunTime ?? 0))
                .ForMember(d => d.NbrTests, o => o.MapFrom(s => s.NbrTests ?? 0))
                .ForMember(d => d.CreateUserId, o => o.MapFrom(s => s.RunByUserId))
                .ForMember(d => d.TestSetId, o => o.MapFrom(s => (s.TestSetId.HasValue) ? s.TestSetId.Value : 0))
                .ForMember(d => d.HostId, o => o.MapFrom(s => s.RunByHostId))

                .ForMember(d => d.TestSetName, o => o.Ignore())
                .ForMember(d => d.ConfigurationName, o => o.Ignore())
                .ForMember(d => d.CreateUserName, o => o.Ignore())
                .ForMember(d => d.RunTimeFormated, o => o.Ignore())
                .ForMember(d => d.ReleaseName, o => o.Ignore())
                .ForMember(d => d.TestRunItems, o => o.Ignore())
                .ForMember(d => d.TestHost, o => o.Ignore())
                .ForMember(d => d.AllowContinueRun, o => o.Ignore())
                .ForMember(d => d.AllowRestartRun, o => o.Ignore())
                .ForMember(d => d.AllowViewRun, o => o.Ignore())
                .ForMember(d => d.IsCBT, o => o.Ignore())
                .ForMember(d => d.OperatingSystem, o => o.Ignore())
                .ForMember(d => d.Browser, o => o.Ignore())
                .ForMember(d => d.Resolution, o => o.Ignore())
                .ForMember(d => d.TestRunParams, o => { o.MapFrom(s => string.IsNullOrEmpty(s.TestRunParams) == true ? new List<TestParameterValue>() : Helper.DeserializeParamString(s.TestRunParams)); })
                .ForMember(d => d.NbrActualResultFiles, o => o.Ignore());


            CreateMap<TestRun, TableTestRun>()
                .ForMember(d => d.IsSequential, o => o.MapFrom(s => (s.IsSequential == true) ? "Y" : "N"))
                .ForMember(d => d.Id, o => o.MapFrom(s => s.Id))
                .ForMember(d => d.TestConfigId, o => o.MapFrom(s => s.TestConfigId))
                .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId))
                .ForMember(d => d.RunByUserId, o => o.MapFrom(s => s.CreateUserId))
                .ForMember(d => d.ExecutionType, o => o.MapFrom(s => s.ExecutionType))

                .ForMember(d => d.DateStarted, o => o.MapFrom(s => s.DateStarted))
                .ForMember(d => d.DateFinished, o => o.MapFrom(s => s.DateFinished))
                .ForMember(d => d.NbrTests, o => o.MapFrom(s => s.NbrTests))
                .ForMember(d => d.NbrPassed, o => o.MapFrom(s => s.NbrPassed))
                .ForMember(d => d.NbrFailed, o => o.MapFrom(s => s.NbrFailed))
                .ForMember(d => d.NbrBlocked, o => o.MapFrom(s => s.NbrBlocked))
                .ForMember(d => d.NbrAwaitingRun, o => o.MapFrom(s => s.NbrAwaitingRun))
                .ForMember(d => d.NbrSkipped, o => o.MapFrom(s => (s.NbrSkipped == 0) ? null : (int?)s.NbrSkipped))
                .ForMember(d => d.NbrNotApplicable, o => o.MapFrom(s => (s.NbrNotApplicable == 0) ? null : (int?)s.NbrNotApplicable))

                .ForMember(d => d.RunTime, o => o.MapFrom(s => s.RunTime))
                .ForMember(d => d.DateFinished, o => o.MapFrom(s => (s.DateFinished == DateTime.MinValue) ? null : (DateTime?)s.DateFinished))

                .ForMember(d => d.TestSetId, o => o.MapFrom(s => (s.TestSetId == 0) ? null : (int?)s.TestSetId))
                .ForMember(d => d.RunByHostId, o => o.MapFrom(s => s.HostId))

                .ForMember(d => d.TestRunParams, o => { o.MapFrom(s => DataHelpers.SerializeParamString(s.TestRunParams)); })

                .ForMember(d => d.FormatVersion, o => o.Ignore());            


      //Map TestRun Entity to ViewTestRun DB Model
            CreateMap<TestRun, ViewTestRun>()
                .ForMember(d => d.IsSequential, o => o.MapFrom(s => (s.IsSequential == true) ? "Y" : "N"))
                .ForMember(d => d.IsCBT, o => o.MapFrom(s => (s.IsCBT == true) ? "Y" : "N"))
                .ForMember(d => d.Id, o => o.MapFrom(s => s.Id))
                .ForMember(d => d.TestSetName, o => o.MapFrom(s => s.TestSetName))

                .ForMember(d => d.TestConfigId, o => o.MapFrom(s => (int?)s.TestConfigId))
                .ForMember(d => d.ConfigurationName, o => o.MapFrom(s => s.ConfigurationName))
                .ForMember(d => d.ProjId, o => o.MapFrom(s => (int?)s.ProjectId))
                .ForMember(d => d.RunByUserId, o => o.MapFrom(s => s.CreateUserId))
                .ForMember(d => d.RunByHostId, o => o.MapFrom(s => s.HostId ?? 0))
                .ForMember(d => d.RunByUserName, o => o.MapFrom(s => s.CreateUserName))
                .ForMember(d => d.ExecutionType, o => o.MapFrom(s => s.ExecutionType))
                .ForMember(d => d.DateStarted, o => o.MapFrom(s => s.DateStarted))
                .ForMember(d => d.DateFinished, o => o.MapFrom(s => (s.DateFinished == DateTime.MinValue) ? null : (DateTime?)s.DateFinished))
                .ForMember(d => d.NbrTests, o => o.MapFrom(s => s.NbrTests))
                .ForMember(d => d.NbrPassed, o => o.MapFrom(s => s.NbrPassed))
                .ForMember(d => d.NbrFailed, o => o.MapFrom(s => s.NbrFailed))
                .ForMember(d => d.NbrBlocked, o => o.MapFrom(s => s.NbrBlocked))
                .ForMember(d => d.NbrAwaitingRun, o => o.MapFrom(s => s.NbrAwaitingRun))
                .ForMember(d => d.NbrSkipped, o => o.MapFrom(s => (s.NbrSkipped == 0) ? null : (int?)s.NbrSkipped))
                .ForMember(d => d.NbrNotApplicable, o => o.MapFrom(s => (s.NbrNotApplicable == 0) ? null : (int?)s.NbrNotApplicable))

                .ForMember(d => d.RunTime, o => o.MapFrom(s => s.RunTime))
                .ForMember(d => d.RunTimeFormated, o => o.MapFrom(s => s.RunTimeFormated))
                .ForMember(d => d.ReleaseName, o => o.MapFrom(s => s.ReleaseName))

                .ForMember(d => d.TestSetId, o => o.MapFrom(s => (s.TestSetId == 0) ? null : (int?)s.TestSetId))
                .ForMember(d => d.TestRunParams, o => { o.MapFrom(s => DataHelpers.SerializeParamString(s.TestRunParams)); })

                .ForMember(d => d.NbrActualResultFiles, o => o.Ignore());


            // Reads a view row, which also carries test set, configuration, user and release
            // names, into the domain object. Unlike the table read, a RunByHostId of 0 means no
            // host here and becomes a null HostId. This mirrors the write map above, which stores
            // a null HostId as 0. IsCBT follows the same exact-"Y" rule as IsSequential.
            // NbrActualResultFiles defaults to 0 when null. The view map that writes in the other
            // direction ignores this member, so it is only ever read. TestRunItems and the three
            // Allow flags are left unset for other code to fill.
            CreateMap<ViewTestRun, TestRun>()
                .ForMember(d => d.TestRunItems, o => o.Ignore())
                .ForMember(d => d.IsSequential, o => o.MapFrom(s => (s.IsSequential == "Y") ? true : false))
                .ForMember(d => d.IsCBT, o => o.MapFrom(s => (s.IsCBT == "Y") ? true : false))
                .ForMember(d => d.Id, o => o.MapFrom(s => s.Id))
                .ForMember(d => d.TestSetName, o => o.MapFrom(s => s.TestSetName))

                .ForMember(d => d.TestConfigId, o => o.MapFrom(s => s.TestConfigId))
                .ForMember(d => d.ConfigurationName, o => { o.MapFrom(s => s.ConfigurationName); })
                .ForMember(d => d.ProjectId, o => o.MapFrom(s => (s.ProjId == null) ? 0 : (int?)s.ProjId))
                .ForMember(d => d.HostId, o => o.MapFrom(s => (s.RunByHostId == 0) ? null : (int?)s.RunByHostId))
                .ForMember(d => d.CreateUserId, o => o.MapFrom(s => s.RunByUserId))
                .ForMember(d => d.CreateUserName, o => o.MapFrom(s => s.RunByUserName))
                .ForMember(d => d.ExecutionType, o => o.MapFrom(s => s.ExecutionType))
                .ForMember(d => d.DateStarted, o => o.MapFrom(s => s.DateStarted))
                .ForMember(d => d.DateFinished, o => o.MapFrom(s => s.DateFinished ?? DateTime.MinValue))
                .ForMember(d => d.NbrPassed, o => o.MapFrom(s => s.NbrPassed ?? 0))
                .ForMember(d => d.NbrFailed, o => o.MapFrom(s => s.NbrFailed ?? 0))
                .ForMember(d => d.NbrBlocked, o => o.MapFrom(s => s.NbrBlocked ?? 0))
                .ForMember(d => d.NbrAwaitingRun, o => o.MapFrom(s => s.NbrAwaitingRun ?? 0))
                .ForMember(d => d.NbrSkipped, o => o.MapFrom(s => s.NbrSkipped ?? 0))
                .ForMember(d => d.NbrNotApplicable, o => o.MapFrom(s => s.NbrNotApplicable ?? 0))

                .ForMember(d => d.RunTime, o => o.MapFrom(s => s.RunTime ?? 0))
                .ForMember(d => d.RunTimeFormated, o => o.MapFrom(s => s.RunTimeFormated))
                .ForMember(d => d.ReleaseName, o => o.MapFrom(s => s.ReleaseName))
                .ForMember(d => d.NbrTests, o => o.MapFrom(s => s.NbrTests ?? 0))
                .ForMember(d => d.TestSetId, o => o.MapFrom(s => s.TestSetId ?? 0))
                .ForMember(d => d.TestRunParams, o => o.MapFrom(s => string.IsNullOrEmpty(s.TestRunParams) ? new List<TestParameterValue>() : Helper.DeserializeParamString(s.TestRunParams)))

                .ForMember(d => d.AllowContinueRun, o => o.Ignore())
                .ForMember(d => d.AllowRestartRun, o => o.Ignore())
                .ForMember(d => d.AllowViewRun, o => o.Ignore())
                .ForMember(d => d.NbrActualResultFiles, o => o.MapFrom(s => (s.NbrActualResultFiles == null) ? 0 : (int?)s.NbrActualResultFiles));

        }

    }
}
