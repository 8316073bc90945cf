/*
 * AutoMapper profile that registers four maps for test schedules: the domain entity to a
 * single-item response, a patch request onto the entity, a post request into a new entity, and the
 * entity to a linking element. The patch map copies only the members a request actually supplies,
 * so omitted values leave the target entity unchanged. The post map copies every matched member.
 * Both request maps turn a release or configuration id of 0 into null. Both request maps ignore
 * computed counts, display names, audit dates and user ids.
 */
using AutoMapper;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Mapping.Utils;
using ralbeRio.Service.Entity.UI.TestSchedule;
using ZALNETIA.Common.Domain;
using System.Linq;

namespace ralbeRio.Service.Entity.Mapping
{
    public class TestScheduleProfile : Profile
    {
        /// <summary>
        /// All maps are registered once, when AutoMapper builds its configuration from this
        /// profile.
        /// </summary>
        public TestScheduleProfile()
        {
            // LinkedItems and LinkedItemId are left at their defaults by this map. DaysRun is
            // ignored here only so that the AfterMap step below can build it from the stored
            // string.
            CreateMap<TestSchedule, TestScheduleResponseSingle>()
                .ForMember(d => d.LinkedItems, o => o.Ignore())
                .ForMember(d => d.LinkedItemId, o => o.Ignore())
                .ForMember(d => d.DaysRun, o => o.Ignore())
                .AfterMap((schedule, responseDto) => {
                    // The stored comma-separated string becomes one entry per non-empty piece,
                    // with Value and Caption both set to the trimmed text. For example, "Mon,
                    // Tue,," gives two entries, "Mon" and "Tue". A null string gives an empty
                    // array rather than null.
                    responseDto.DaysRun = schedule.DaysRun?
                        .Split(new[] { "," }, System.StringSplitOptions.RemoveEmptyEntries)
                        .Select(x => new DaysRunResponse { Value = x.Trim(), Caption = x.Trim() }).ToArray()
                        ?? new DaysRunResponse[0];
                });

            // A null member in the request means "not sent": its Condition fails and the
            // destination keeps its value when mapping onto an existing entity. For ReleaseId and
            // TestConfigId, 0 is the way to clear the link. Null leaves the id untouched, 0 writes
            // null, and 5 writes 5. The trailing PatchCustomsToDomain call is an extension from
            // the Utils namespace applied to this map.
            CreateMap<TestSchedulePatchRequest, TestSchedule>()
                .ForMember(d => d.IsActive,      o => o.Condition(s => s.IsActive.HasValue))
                .ForMember(d => d.HostId,        o => o.Condition(s => s.HostId.HasValue))
                .ForMember(d => d.ReleaseId,     o => { o.Condition(s => s.ReleaseId.HasValue);     o.MapFrom(s => s.ReleaseId == 0 ? null : s.ReleaseId); })
                .ForMember(d => d.TestConfigId,  o => { o.Condition(s => s.TestConfigId.HasValue);  o.MapFrom(s => s.TestConfigId == 0 ? null : s.TestConfigId); })
                .ForMember(d => d.DateBegin,     o => o.Condition(s => s.DateBegin.HasValue))
                .ForMember(d => d.DateEnd,       o => o.Condition(s => s.DateEnd.HasValue))
                .ForMember(d => d.LastScheduleDate, o => o.Condition(s => s.LastScheduleDate.HasValue))
                .ForMember(d => d.Agents,        o => o.Condition(s => s.Agents != null))
                .ForMember(d => d.DaysRun,       o => { o.Condition(s => s.DaysRun != null); o.MapFrom(s => s.DaysRun == null ? null : s.DaysRun); })
                .ForMember(d => d.TimeRun,       o => o.Condition(s => s.TimeRun != null))
                .ForMember(d => d.Title,         o => o.Condition(s => s.Title != null))
                .ForMember(d => d.NbrLinkedTestSets, o => o.Ignore())
                .ForMember(d => d.NbrLinkedTests, o => o.Ignore())
                .ForMember(d => d.DateUpdated,   o => o.Ignore())
                .ForMember(d => d.DateCreated,   o => o.Ignore())
                .ForMember(d => d.OwnerName,     o => o.Ignore())
                .ForMember(d => d.OpenedByName,  o => o.Ignore())
                .ForMember(d => d.DateOpened,    o => o.Ignore())
                .ForMember(d => d.HostName,      o => o.Ignore())
                .ForMember(d => d.ReleaseName,   o => o.Ignore())
                .ForMember(d => d.ConfigurationName, o => o.Ignore())
                .ForMember(d => d.UserName,      o => o.Ignore())
                .ForMember(d => d.NbrFiles,      o => o.Ignore())
                .ForMember(d => d.NbrNotes,      o => o.Ignore())
                .ForMember(d => d.UpdateUserId,  o => o.Ignore())
                .ForMember(d => d.OwnerUserId,   o => o.Ignore())
                .ForMember(d => d.CreateUserId,  o => o.Ignore())
                .ForMember(d => d.CustomValues,  o => o.Ignore())
                .PatchCustomsToDomain();

            // Here there are no Conditions, so an unsent value is copied as null or default. Id is
            // ignored, so the new entity keeps its default id. Unlike the patch map, CustomValues
            // is simply ignored.
            CreateMap<TestSchedulePostRequest, TestSchedule>()
                .ForMember(d => d.ReleaseId,     o => o.MapFrom(s => s.ReleaseId == 0 ? null : s.ReleaseId))
                .ForMember(d => d.TestConfigId,  o => o.MapFrom(s => s.TestConfigId == 0 ? null : s.TestConfigId))
                .ForMember(d => d.NbrLinkedTestSets, o => o.Ignore())
                .ForMember(d => d.NbrLinkedTests, o => o.Ignore())
                .ForMember(d => d.Id,            o => o.Ignore())
                .ForMember(d => d.DateUpdated,   o => o.Ignore())
                .ForMember(d => d.DateCreated,   o => o.Ignore())
                .ForMember(d => d.OwnerName,     o => o.Ignore())
                .ForMember(d => d.OpenedByName,  o => o.Ignore())
                .ForMember(d => d.DateOpened,    o => o.Ignore())
                .ForMember(d => d.HostName,      o => o.Ignore())
                .ForMember(d => d.ReleaseName,   o => o.Ignore())
                .ForMember(d => d.ConfigurationName, o => o.Ignore())
                .ForMember(d => d.UserName,      o => o.Ignore())
                .ForMember(d => d.NbrFiles,      o => o.Ignore())
                .ForMember(d => d.NbrNotes,      o => o.Ignore())
                .ForMember(d => d.UpdateUserId,  o => o.Ignore())
                .ForMember(d => d.OwnerUserId,   o => o.Ignore())
                .ForMember(d => d.CreateUserId,  o => o.Ignore())
                .ForMember(d => d.DaysRun,       o => o.MapFrom(s => s.DaysRun == null ? null : s.DaysRun))
                .ForMember(d => d.CustomValues,  o => o.Ignore());

            // StatusCode stays at its default value. Every other member is matched by name.
            CreateMap<TestSchedule, ElementsForLinkingResponse>()
                .ForMember(d => d.StatusCode, o => o.Ignore());
        }
    }
}
