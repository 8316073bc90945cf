/*
 * Defines AutoMapper maps in both directions between the TestRun entity and
 * ViewTestRunsReadyForHost, renaming project, creating-user and host fields and converting the
 * sequential flag between a boolean and a "Y"/"N" string. Members listed with Ignore are left out
 * of each map.
 */
using AutoMapper;
using AutoMapper.Extensions.ExpressionMapping;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.TestParams;

namespace ZALNETIA.Core.Repository.Mapping
{
    /// <summary>
    /// Its maps take effect once the profile is added to an AutoMapper configuration.
    /// </summary>
    public class TestRunsReadyForHostProfile : Profile
    {
        public TestRunsReadyForHostProfile()
        {
            // IsSequential becomes "Y" only when it equals true, so false (or null, if the source
            // is nullable) gives "N". NbrSkipped and NbrNotApplicable are not filled and keep
            // their defaults.
            CreateMap<TestRun, ViewTestRunsReadyForHost>()
                .ForMember(d => d.ProjId, o => { o.MapFrom(s => s.ProjectId); })
                .ForMember(d => d.IsSequential, o => { o.MapFrom(s => s.IsSequential == true ? "Y" : "N"); })
                .ForMember(d => d.RunByUserId, o => { o.MapFrom(s => s.CreateUserId); })
                .ForMember(d => d.RunByUserName, o => { o.MapFrom(s => s.CreateUserName); })
                .ForMember(d => d.RunByHostId, o => { o.MapFrom(s => s.HostId); })
                .ForMember(d => d.NbrSkipped, o => { o.Ignore(); })
                .ForMember(d => d.NbrNotApplicable, o => { o.Ignore(); });

            // ProjectId has a precondition that ProjId has a value, plus a cast from ProjId.
            // IsSequential is true only for exactly "Y", so "y", "N" or null all give false.
            // Navigation, run-control and platform members are ignored.
            CreateMap<ViewTestRunsReadyForHost, TestRun>()
                .ForMember(d => d.TestRunItems, o => { o.Ignore(); })
                .ForMember(d => d.ProjectId, o => { o.PreCondition(s => s.ProjId.HasValue); })
                .ForMember(d => d.ProjectId, o => { o.MapFrom(s => (int)s.ProjId); })
                .ForMember(d => d.IsSequential, o => { o.MapFrom(s => s.IsSequential == "Y" ? true : false); })
                .ForMember(d => d.CreateUserId, o => { o.MapFrom(s => s.RunByUserId); })
                .ForMember(d => d.CreateUserName, o => { o.MapFrom(s => s.RunByUserName); })
                .ForMember(d => d.RunningSince, o => { o.Ignore(); })
                .ForMember(d => d.TestHost, o => { o.Ignore(); })
                .ForMember(d => d.ScheduleId, o => { o.Ignore(); })
                .ForMember(d => d.CustomFieldsDefinition, o => { o.Ignore(); })
                .ForMember(d => d.HostId, o => { o.MapFrom(s => s.RunByHostId); })
                .ForMember(d => d.AllowContinueRun, o => { o.Ignore(); })
                .ForMember(d => d.AllowRestartRun, o => { o.Ignore(); })
                .ForMember(d => d.AllowViewRun, o => { o.Ignore(); })
                .ForMember(d => d.IsCBT, o => { o.Ignore(); })
                .ForMember(d => d.OperatingSystem, o => { o.Ignore(); })
                .ForMember(d => d.Browser, o => { o.Ignore(); })
                .ForMember(d => d.Resolution, o => { o.Ignore(); })
                .ForMember(d => d.TestRunParams, o => { o.Ignore(); })
                .ForMember(d => d.NbrActualResultFiles, o => { o.Ignore(); });
        }
    }
}
