/*
 * Defines the AutoMapper conversions between the domain TestRun and the test-run response and
 * post-request types, and between the two parameter types. Members with matching names are copied
 * by AutoMapper's name convention, so each ForMember entry either renames a member, changes a
 * value, or marks a destination member with Ignore so it is left unset and not reported as
 * unmapped. The maps take effect only once this profile is added to a mapper configuration.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.TestParams;
using AlmeVia.Service.Entity.TestRuns;

namespace AlmeVia.Service.Entity.Mapping
{    
    /// <summary>
    /// Holds no state of its own; all mapping rules are registered in the constructor.
    /// </summary>
    public class TestRunProfile : Profile
    {
        /// <summary>
        /// Each CreateMap call registers one direction only, which is why the response and
        /// parameter pairs are each declared twice.
        /// </summary>
        public TestRunProfile()
        {
            // Domain to response: a null ReleaseId becomes 0, while a TestSetId of 0 becomes null,
            // so 0 reads as "no test set". For example, ReleaseId null and TestSetId 0 give
            // ReleaseId 0 and TestSetId null, while TestSetId 7 stays 7. The user, host and
            // formatted run-time members are renamed because their names differ between the types.
            CreateMap<ZALNETIA.Common.Domain.TestRun, ResponseTestRunSingle>()
                .ForMember(d => d.ReleaseId, o => o.MapFrom(s => s.ReleaseId ?? 0))
                .ForMember(d => d.RunByUserId, o => o.MapFrom(s => s.CreateUserId))
                .ForMember(d => d.RunByUserName, o => o.MapFrom(s => s.CreateUserName))
                .ForMember(d => d.TestSetId, o => o.MapFrom(s => s.TestSetId == 0 ? (int?)null : s.TestSetId))
                .ForMember(d => d.RunByHostId, o => o.MapFrom(s => s.HostId))
                .ForMember(d => d.RunTimeFormatted, o => o.MapFrom(s => s.RunTimeFormated))
                ;

            // Response to domain: the renamed user and host members are mapped back. The ignored
            // members keep whatever the destination TestRun already holds, or their defaults on a
            // new object.
            CreateMap<ResponseTestRunSingle, ZALNETIA.Common.Domain.TestRun>()
                .ForMember(d => d.CreateUserId, o => o.MapFrom(s => s.RunByUserId))
                .ForMember(d => d.CreateUserName, o => o.MapFrom(s => s.RunByUserName))
                .ForMember(d => d.TestRunItems, o => o.Ignore())
                .ForMember(d => d.CustomFieldsDefinition, o => o.Ignore())
                .ForMember(d => d.HostId, o => o.MapFrom(s => s.RunByHostId))
                .ForMember(d => d.AllowContinueRun, o => o.Ignore())
                .ForMember(d => d.AllowRestartRun, o => o.Ignore())
                .ForMember(d => d.AllowViewRun, o => o.Ignore())
                .ForMember(d => d.NbrSkipped, o => o.Ignore())
                .ForMember(d => d.NbrNotApplicable, o => o.Ignore())
                .ForMember(d => d.IsCBT, o => o.Ignore())
                .ForMember(d => d.OperatingSystem, o => o.Ignore())
                .ForMember(d => d.Browser, o => o.Ignore())
                .ForMember(d => d.Resolution, o => o.Ignore())
                .ForMember(d => d.RunTimeFormated, o => o.Ignore())
                .ForMember(d => d.TestRunParams, o => o.Ignore())
                .ForMember(d => d.NbrActualResultFiles, o => o.Ignore())
                ;

            // Post request to domain: only RunByHostId is renamed to HostId, and other same-named
            // members are copied by convention. Ids, dates, status, user, counter and display
            // members are ignored, so a TestRun built from a request starts with those at their
            // default values.
            CreateMap<RequestTestRunPost, ZALNETIA.Common.Domain.TestRun>()
                .ForMember(d => d.HostId, o => o.MapFrom(s => s.RunByHostId))
                .ForMember(d => d.Agents, o => o.Ignore())
                .ForMember(d => d.ConfigurationName, o => o.Ignore())
                .ForMember(d => d.CreateUserId, o => o.Ignore())
                .ForMember(d => d.TestRunItems, o => o.Ignore())
                .ForMember(d => d.CreateUserName, o => o.Ignore())
                .ForMember(d => d.CustomFieldsDefinition, o => o.Ignore())
                .ForMember(d => d.DateFinished, o => o.Ignore())
                .ForMember(d => d.DateStarted, o => o.Ignore())
                .ForMember(d => d.ExecutionType, o => o.Ignore())
                .ForMember(d => d.Id, o => o.Ignore())
                .ForMember(d => d.NbrAwaitingRun, o => o.Ignore())
                .ForMember(d => d.NbrBlocked, o => o.Ignore())
                .ForMember(d => d.NbrFailed, o => o.Ignore())
                .ForMember(d => d.NbrPassed, o => o.Ignore())
                .ForMember(d => d.NbrTests, o => o.Ignore())
                .ForMember(d => d.ReleaseName, o => o.Ignore())
                .ForMember(d => d.RunningSince, o => o.Ignore())
                .ForMember(d => d.RunTime, o => o.Ignore())
                .ForMember(d => d.RunTimeFormated, o => o.Ignore())
                .ForMember(d => d.TestRunItems, o => o.Ignore())
                .ForMember(d => d.ScheduleId, o => o.Ignore())
                .ForMember(d => d.StatusCode, o => o.Ignore())
                .ForMember(d => d.TestHost, o => o.Ignore())
                .ForMember(d => d.TestRunItems, o => o.Ignore())
                .ForMember(d => d.TestSetName, o => o.Ignore())
                .ForMember(d => d.AllowContinueRun, o => o.Ignore())
                .ForMember(d => d.AllowRestartRun, o => o.Ignore())
                .ForMember(d => d.AllowViewRun, o => o.Ignore())
                .ForMember(d => d.NbrSkipped, o => o.Ignore())
                .ForMember(d => d.NbrNotApplicable, o => o.Ignore())
                .ForMember(d => d.IsCBT, o => o.Ignore())
                .ForMember(d => d.OperatingSystem, o => o.Ignore())
                .ForMember(d => d.Browser, o => o.Ignore())
                .ForMember(d => d.Resolution, o => o.Ignore())
                .ForMember(d => d.TestRunParams, o => o.Ignore())
                .ForMember(d => d.NbrActualResultFiles, o => o.Ignore())
                ;

            // Name and Value are copied explicitly, and any other same-named members are copied by
            // convention.
            CreateMap<TestRunParameter, TestParameterValue>()
                .ForMember(d => d.Name, o => o.MapFrom(s => s.Name))
                .ForMember(d => d.Value, o => o.MapFrom(s => s.Value))
                ;
            // Reverse of the map above, so parameters make a round trip with the same Name and
            // Value.
            CreateMap<TestParameterValue, TestRunParameter>()
                .ForMember(d => d.Name, o => o.MapFrom(s => s.Name))
                .ForMember(d => d.Value, o => o.MapFrom(s => s.Value))
                ;
        }

    }
}
