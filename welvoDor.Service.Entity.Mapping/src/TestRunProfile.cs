/*
 * Registers two-way AutoMapper maps between the domain TestRun and the data-layer TestRun,
 * renaming the id, project and user fields and converting value shapes along the way. Optional ids
 * are stored as 0 in the data object and come back as null, and the IsSequential flag is stored as
 * a "Y"/"N" string, so the two maps must be changed together to keep the round trip intact.
 */
using System;
using AutoMapper;

using ZALNETIA.Common.Domain;

namespace welvoDor.Service.Entity.Mapping
{
    public class TestRunProfile : Profile
    {
        public TestRunProfile()
        {
            #region Domain to Data

            // When writing to the data object, a null TestConfigId, ReleaseId or HostId is stored
            // as 0; for example, ReleaseId null becomes 0. TestId is ignored, so this map does not
            // set it, and it keeps whatever value the destination already holds.
            CreateMap<TestRun, welvoDor.Service.Entity.DataObjects.TestRun>()
                .ForMember(x => x.TestRunId, o => o.MapFrom(s => s.Id))
                .ForMember(x => x.TestConfigId, o => o.MapFrom(s => s.TestConfigId ?? 0))
                .ForMember(x => x.ReleaseId, o => o.MapFrom(s => s.ReleaseId ?? 0))
                .ForMember(x => x.ProjId, o => o.MapFrom(s => s.ProjectId))
                .ForMember(x => x.RunByUserId, o => o.MapFrom(s => s.CreateUserId))
                .ForMember(x => x.RunByUserName, o => o.MapFrom(s => s.CreateUserName))
                .ForMember(x => x.IsSequential, o => o.MapFrom(s => s.IsSequential ? "Y" : "N"))
                .ForMember(x => x.HostId, o => o.MapFrom(s => s.HostId ?? 0))
                .ForMember(x => x.TestId, o => o.Ignore());

            #endregion

            #region Data to Domain

            // Reading back reverses the 0 convention, so HostId 0 becomes null and a real id of 0
            // cannot be told apart from no id. Only the exact string "Y" makes IsSequential true;
            // "y", null or any other value reads as false. The ignored members are not filled by
            // this map, and listing them stops AutoMapper's configuration validation from
            // reporting them as unmapped.
            CreateMap<welvoDor.Service.Entity.DataObjects.TestRun, TestRun>()
                .ForMember(x => x.Id, o => o.MapFrom(s => s.TestRunId))
                .ForMember(x => x.HostId, o => o.MapFrom(s => (s.HostId == 0) ? (int?)null : s.HostId))
                .ForMember(x => x.TestConfigId, o => o.MapFrom(s => (s.TestConfigId == 0) ? (int?)null : s.TestConfigId))
                .ForMember(x => x.ReleaseId, o => o.MapFrom(s => (s.ReleaseId == 0) ? (int?)null : s.ReleaseId))
                .ForMember(x => x.ProjectId, o => o.MapFrom(s => s.ProjId))
                .ForMember(x => x.CreateUserId, o => o.MapFrom(s => s.RunByUserId))
                .ForMember(x => x.CreateUserName, o => o.MapFrom(s => s.RunByUserName))
                .ForMember(x => x.IsSequential, o => o.MapFrom(s => s.IsSequential == "Y"))
                .ForMember(x => x.NbrSkipped, o => o.Ignore())
                .ForMember(x => x.NbrNotApplicable, o => o.Ignore())
                .ForMember(x => x.Agents, o => o.Ignore())
                .ForMember(x => x.ScheduleId, o => o.Ignore())
                .ForMember(x => x.TestRunItems, o => o.Ignore())
                .ForMember(x => x.RunningSince, o => o.Ignore())
                .ForMember(x => x.TestHost, o => o.Ignore())
                .ForMember(x => x.CustomFieldsDefinition, o => o.Ignore())
                .ForMember(x => x.AllowRestartRun, o => o.Ignore())
                .ForMember(x => x.AllowViewRun, o => o.Ignore())
                .ForMember(x => x.AllowContinueRun, o => o.Ignore())
                .ForMember(x => x.IsCBT, o => o.Ignore())
                .ForMember(x => x.OperatingSystem, o => o.Ignore())
                .ForMember(x => x.Browser, o => o.Ignore())
                .ForMember(x => x.Resolution, o => o.Ignore())
                .ForMember(d => d.TestRunParams, o => o.Ignore())
                .ForMember(d => d.NbrActualResultFiles, o => o.Ignore());


            #endregion
        }
    }
}
