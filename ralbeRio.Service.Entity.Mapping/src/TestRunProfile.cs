/*
 * Defines the AutoMapper maps that move test run data between the domain model and the service's
 * request and response types. The constructor registers each map once. A map then applies every
 * time a caller asks AutoMapper for that source and destination pair. Read maps turn stored values
 * such as a zero test set id into nullable response values, and write maps turn them back. The
 * patch and post request maps leave most domain members unset, so only the members not listed are
 * copied from the request.
 */
using AutoMapper;
using ralbeRio.Service.Entity.TestRunner.TestRun;
using ralbeRio.Service.Entity.UI.Field.Edit;
using ralbeRio.Service.Entity.UI.TestRun;
using System;
using domain = ZALNETIA.Common.Domain;

namespace ralbeRio.Service.Entity.Mapping
{
    /// <summary>
    /// AutoMapper reads the maps from this Profile when the profile is added to a mapper
    /// configuration. Configuration validation then expects every destination member to be either
    /// mapped or ignored, which is why so many Ignore calls follow.
    /// </summary>
    public class TestRunProfile : Profile
    {
        public TestRunProfile()
        {
            // ReleaseId falls back to 0 when the domain value is null, so a null release becomes 0
            // while 7 stays 7. TestConfigId and RunningSince are written only when the source has
            // a value; otherwise the destination keeps its current value. DeviceType is computed
            // by the TestRunResolver value resolver and not copied by name.
            CreateMap<domain.TestRun, TestRunResponse>()
                .ForMember(d => d.ReleaseId, o => o.MapFrom(s => s.ReleaseId ?? 0))
                .ForMember(d => d.TestConfigId, o => o.Condition(s => s.TestConfigId.HasValue))
                .ForMember(d => d.RunningSince, o => o.Condition(s => s.RunningSince.HasValue))
                .ForMember(d => d.TestSetChanged, o => o.Ignore())
                .ForMember(d => d.CustomFieldsDefinition, o => o.Ignore())
                .ForMember(d => d.AutoCreateDefect, o => o.Ignore())
                .ForMember(d => d.DeviceType, o => o.MapFrom<Utils.TestRunResolver>());

            // Members are renamed for the single-run response, for example Id becomes TestRunId
            // and CreateUserId becomes RunByUserId. A TestSetId of 0 is exposed as null, so 0
            // becomes null while 12 stays 12.
            CreateMap<domain.TestRun, TestRunResponseSingle>()
                .ForMember(d => d.RunByUserId, o => o.MapFrom(s => s.CreateUserId))
                .ForMember(d => d.RunByUserName, o => o.MapFrom(s => s.CreateUserName))
                .ForMember(d => d.TestSetId, o => o.MapFrom(s => s.TestSetId == 0 ? (int?)null : s.TestSetId))
                .ForMember(d => d.RunByHostId, o => o.MapFrom(s => s.HostId))
                .ForMember(d => d.TestRunId, o => o.MapFrom(s => s.Id));

            // This reverses the single-run response map, and a null TestSetId becomes 0 again. A
            // run with TestSetId 0 therefore goes 0, then null, then back to 0. Items, custom
            // field definitions, parameters and the browser and system members are not taken from
            // the response.
            CreateMap<TestRunResponseSingle, domain.TestRun>()
                .ForMember(d => d.CreateUserId, o => o.MapFrom(s => s.RunByUserId))
                .ForMember(d => d.CreateUserName, o => o.MapFrom(s => s.RunByUserName))
                .ForMember(d => d.TestSetId, o => o.MapFrom(s => s.TestSetId ?? 0))
                .ForMember(d => d.HostId, o => o.MapFrom(s => s.RunByHostId))
                .ForMember(d => d.Id, o => o.MapFrom(s => s.TestRunId))
                .ForMember(d => d.TestRunItems, o => o.Ignore())
                .ForMember(d => d.CustomFieldsDefinition, o => o.Ignore())
                .ForMember(d => d.IsCBT, o => o.Ignore())
                .ForMember(d => d.OperatingSystem, o => o.Ignore())
                .ForMember(d => d.Browser, o => o.Ignore())
                .ForMember(d => d.Resolution, o => o.Ignore())
                .ForMember(d => d.TestRunParams, o => o.Ignore())
                .ForMember(d => d.NbrActualResultFiles, o => o.Ignore());

            // Ids, counters, dates, names and permission flags are never taken from a patch
            // request. Only the members not listed here are copied by name. If the request is
            // mapped onto an entity that already exists, the ignored members keep their stored
            // values.
            CreateMap<TestRunPatchRequest, domain.TestRun>()
                //Passing lookup values is not required
                .ForMember(d => d.TestSetName, o => o.Ignore())
                .ForMember(d => d.ConfigurationName, o => o.Ignore())
                .ForMember(d => d.CreateUserName, o => o.Ignore())
                .ForMember(d => d.RunTimeFormated, o => o.Ignore())
                .ForMember(d => d.ReleaseName, o => o.Ignore())
                .ForMember(d => d.TestRunItems, o => o.Ignore())
                .ForMember(d => d.TestHost, o => o.Ignore())
                .ForMember(d => d.TestSetId, o => o.Ignore())
                .ForMember(d => d.HostId, o => o.Ignore())
                .ForMember(d => d.TestConfigId, o => o.Ignore())
                .ForMember(d => d.ReleaseId, o => o.Ignore())
                .ForMember(d => d.CreateUserId, o => o.Ignore())
                .ForMember(d => d.IsSequential, o => o.Ignore())
                .ForMember(d => d.ExecutionType, o => o.Ignore())
                .ForMember(d => d.DateStarted, o => o.Ignore())
                .ForMember(d => d.DateFinished, o => o.Ignore())
                .ForMember(d => d.NbrTests, o => o.Ignore())
                .ForMember(d => d.NbrPassed, o => o.Ignore())
                .ForMember(d => d.NbrAwaitingRun, o => o.Ignore())
                .ForMember(d => d.NbrFailed, o => o.Ignore())
                .ForMember(d => d.NbrBlocked, o => o.Ignore())
                .ForMember(d => d.RunTime, o => o.Ignore())
                .ForMember(d => d.Agents, o => o.Ignore())
                .ForMember(d => d.ScheduleId, o => o.Ignore())
                .ForMember(d => d.RunningSince, o => o.Ignore())
                .ForMember(d => d.CustomFieldsDefinition, o => o.Ignore())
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
                .ForMember(d => d.NbrActualResultFiles, o => o.Ignore());
            // For a new run, a missing TestSetId is stored as 0 and RunByHostId fills HostId. Id,
            // StatusCode, counters, dates and lookup names are ignored, so a freshly created
            // entity keeps their default values instead of values supplied by the client.
            CreateMap<TestRunPostRequest, domain.TestRun>()
                //Passing lookup values is not required
                .ForMember(d => d.TestSetId, o => o.MapFrom(s => s.TestSetId.HasValue ? s.TestSetId.Value : 0))
                .ForMember(d => d.HostId, o => o.MapFrom(s => s.RunByHostId))
                .ForMember(d => d.Id, o => o.Ignore())
                .ForMember(d => d.TestSetName, o => o.Ignore())
                .ForMember(d => d.ConfigurationName, o => o.Ignore())
                .ForMember(d => d.CreateUserName, o => o.Ignore())
                .ForMember(d => d.StatusCode, o => o.Ignore())
                .ForMember(d => d.ExecutionType, o => o.Ignore())
                .ForMember(d => d.DateStarted, o => o.Ignore())
                .ForMember(d => d.DateFinished, o => o.Ignore())
                .ForMember(d => d.NbrTests, o => o.Ignore())
                .ForMember(d => d.NbrPassed, o => o.Ignore())
                .ForMember(d => d.NbrFailed, o => o.Ignore())
                .ForMember(d => d.NbrBlocked, o => o.Ignore())
                .ForMember(d => d.NbrAwaitingRun, o => o.Ignore())
                .ForMember(d => d.RunTime, o => o.Ignore())
                .ForMember(d => d.RunTimeFormated, o => o.Ignore())
                .ForMember(d => d.ReleaseName, o => o.Ignore())
                .ForMember(d => d.Agents, o => o.Ignore())
                .ForMember(d => d.TestRunItems, o => o.Ignore())
                .ForMember(d => d.TestHost, o => o.Ignore())
                .ForMember(d => d.CreateUserId, o => o.Ignore())
                .ForMember(d => d.CustomFieldsDefinition, o => o.Ignore())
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
                .ForMember(d => d.NbrActualResultFiles, o => o.Ignore());

            // Every custom field definition becomes an editable, visible field with Width -1,
            // whatever the definition holds. ColName supplies Name and FieldType supplies Type.
            // Validation rules, default value, source and actions are left unset for other code to
            // fill.
            CreateMap<domain.TestRunCustomFieldDefinition, EditFieldResponse>()
                .ForMember(d => d.Name, o => o.MapFrom(s => s.ColName))
                .ForMember(d => d.Type, o => o.MapFrom(s => s.FieldType))
                .ForMember(d => d.Caption, o => o.MapFrom(s => s.Caption))
                .ForMember(d => d.Width, o => o.MapFrom(s => -1))
                .ForMember(d => d.Editable, o => o.MapFrom(s => true))
                .ForMember(d => d.Hidden, o => o.MapFrom(s => false))
                .ForMember(d => d.ValidationRules, o => o.Ignore())
                .ForMember(d => d.TemplateValue, o => o.Ignore())
                .ForMember(d => d.Source, o => o.Ignore())
                .ForMember(d => d.DefaultValue, o => o.Ignore())
                .ForMember(d => d.Actions, o => o.Ignore());

            // Both Name and Value are mapped explicitly, although they would also match by name.
            CreateMap<TestRunParameter, domain.TestParams.TestParameterValue>()
                .ForMember(d => d.Name, o => o.MapFrom(s => s.Name))
                .ForMember(d => d.Value, o => o.MapFrom(s => s.Value));

            // This is the reverse of the previous map, so a parameter keeps its Name and Value
            // after a round trip in either direction.
            CreateMap<domain.TestParams.TestParameterValue, TestRunParameter>()
                .ForMember(d => d.Name, o => o.MapFrom(s => s.Name))
                .ForMember(d => d.Value, o => o.MapFrom(s => s.Value));

            // The destination type in the TestRunner namespace has the same name as the domain
            // type, so the full name separates the two. Four members are copied: TestId, TestSeq,
            // TestName and Message.
            CreateMap<domain.TestRunItemCustomFieldValidationResult, TestRunner.TestRunItemCustomFieldValidationResult>()
                .ForMember(d => d.TestId, o => o.MapFrom(s => s.TestId))
                .ForMember(d => d.TestSeq, o => o.MapFrom(s => s.TestSeq))
                .ForMember(d => d.TestName, o => o.MapFrom(s => s.TestName))
                .ForMember(d => d.Message, o => o.MapFrom(s => s.Message));
        }
    }
}
