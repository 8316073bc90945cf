/*
 * AutoMapper profile for turning a test run item into its V2 response, and for applying a V2 patch
 * request onto an existing test run item. The response map renames the status and stop-on-fail
 * members and sends dates as UTC. The patch map writes only the status, the results, and the dates
 * and run time the request flags as present. Every other member of the target item is left as it
 * was.
 */
using System;
using AutoMapper;
using ZALNETIA.Common.Domain;
using AlmeVia.AutomationService.DTO.V2.TestRunItem;
using AlmeVia.AutomationService.DTO.Common.TestRunItem;

namespace AlmeVia.AutomationService.Mapping.V2
{
    public class TestRunItemProfileV2 : Profile
    {
        public TestRunItemProfileV2()
        {
            // A missing start or finish date becomes DateTime.MinValue converted to UTC rather
            // than null. Consumers therefore always receive a date and must treat that minimum
            // value as "not set".
            CreateMap<TestRunItem, ResponseSingleRunItemV2>()
                .ForMember(d => d.Status, o => o.MapFrom(s => s.StatusCode))
                .ForMember(d => d.StopOnFail, o => o.MapFrom(s => s.IsStoppedOnFail))
                .ForMember(d => d.Automations, o => o.MapFrom(s => s.Automations))
                .ForMember(d => d.TestRunResults, o => o.MapFrom(s => s.TestRunResults))
                .ForMember(d => d.DateStarted, o => o.MapFrom(s => s.DateStarted.HasValue ? s.DateStarted.Value.ToUniversalTime() : DateTime.MinValue.ToUniversalTime()))
                .ForMember(d => d.DateFinished, o => o.MapFrom(s => s.DateFinished.HasValue ? s.DateFinished.Value.ToUniversalTime() : DateTime.MinValue.ToUniversalTime()));

            // All members are ignored on the base request type, so a base-typed source maps
            // nothing by itself. Include sends a runtime RequestRunItemPatchV2 to the patch map
            // below. Any other derived request type leaves the target unchanged.
            CreateMap<RequestRunItemBase, TestRunItem>()
                .Include<RequestRunItemPatchV2, TestRunItem>()
                .ForAllMembers(o => o.Ignore());

            // Each Condition checks its matching HasValue flag, so an omitted date or run time
            // does not overwrite the stored value with a default. Dates are converted to local
            // time, the reverse of the UTC conversion on output. ForAllOtherMembers ignores any
            // target member not listed, so a new TestRunItem property stays unpatched until a rule
            // for it is added here.
            CreateMap<RequestRunItemPatchV2, TestRunItem>()
                .ForMember(d => d.StatusCode, o => o.MapFrom(s => s.Status))

                .ForMember(d => d.Id, o => o.Ignore())
                .ForMember(d => d.TestSetId, o => o.Ignore())
                .ForMember(d => d.ProjectId, o => o.Ignore())
                .ForMember(d => d.TestRunId, o => o.Ignore())
                .ForMember(d => d.TestId, o => o.Ignore())
                .ForMember(d => d.TestName, o => o.Ignore())
                .ForMember(d => d.Version, o => o.Ignore())
                .ForMember(d => d.RunTimeFormated, o => o.Ignore())
                .ForMember(d => d.IsStoppedOnFail, o => o.Ignore())
                .ForMember(d => d.LastRunByName, o => o.Ignore())
                .ForMember(d => d.ReleaseId, o => o.Ignore())
                .ForMember(d => d.ReleaseName, o => o.Ignore())
                .ForMember(d => d.TestConfigId, o => o.Ignore())
                .ForMember(d => d.ConfigurationName, o => o.Ignore())
                .ForMember(d => d.HostId, o => o.Ignore())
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
                .ForMember(d => d.Automations, o => o.Ignore())
                .ForMember(d => d.TestRunResults, o => o.MapFrom(s => s.TestRunResults))
                .ForMember(d => d.DateStarted, o => { o.Condition(s => s.DateStartedHasValue); o.MapFrom(s => s.DateStarted.ToLocalTime()); })
                .ForMember(d => d.DateFinished, o => { o.Condition(s => s.DateFinishedHasValue); o.MapFrom(s => s.DateFinished.ToLocalTime()); })
                .ForMember(d => d.RunTime, o => { o.Condition(s => s.RunTimeHasValue); o.MapFrom(s => s.RunTime); })
                .ForAllOtherMembers(o => o.Ignore());
        }
    }
}
