/*
 * Configures AutoMapper conversions for exploratory tests: the domain entity to its single-item
 * response, a create request to a new entity, and a patch request onto an entity. Members marked
 * Ignore are neither filled by these maps nor reported as unmapped when AutoMapper validates its
 * configuration.
 */
using AutoMapper;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.ExploratoryTesting.Test;
using ralbeRio.Service.Entity.Mapping.Utils;

namespace ralbeRio.Service.Entity.Mapping
{
    public class ExploratoryTestProfile : Profile
    {
        public ExploratoryTestProfile()
        {
            // A stored UserId of 0 becomes null in the response, while 5 stays 5. IsRun is true
            // only when RunningSince has a value. UseRte and CanCreateDefects are not set by this
            // map.
            CreateMap<ExploratoryTest, ExploratoryTestResponseSingle>()
                .ForMember(d => d.UserId, o => o.MapFrom(s => s.UserId == 0 ? (int?) null : s.UserId))
                .ForMember(d => d.IsRun, o => o.MapFrom(s => s.RunningSince != null))
                .ForMember(d => d.UseRte, o => o.Ignore())
                .ForMember(d => d.CanCreateDefects, o => o.Ignore());

            // A missing Title becomes "New Exploratory Test". A missing StatusCode becomes the
            // string form of AwaitingRun. Id is not copied from the request. TestConfigId and
            // SourceTestId are not ignored, so they are filled by AutoMapper's name matching.
            CreateMap<ExploratoryTestPostRequest, ExploratoryTest>()
                .ForMember(d => d.Title, o => o.MapFrom(s => s.Title != null ? s.Title : "New Exploratory Test"))
                .ForMember(d => d.StatusCode,
                    o => o.MapFrom(s =>
                        s.StatusCode != null ? s.StatusCode : ExploratoryTestStatusUtilities.ConvertToString(
                            ExploratoryTestStatus.AwaitingRun)))
                .ForMember(d => d.UserName, o => o.Ignore())
                .ForMember(d => d.DateStarted, o => o.Ignore())
                .ForMember(d => d.DateFinished, o => o.Ignore())
                .ForMember(d => d.RunTime, o => o.Ignore())
                .ForMember(d => d.RunTimeFormated, o => o.Ignore())
                .ForMember(d => d.ReleaseId, o => o.Ignore())
                .ForMember(d => d.ReleaseName, o => o.Ignore())
                .ForMember(d => d.ConfigurationName, o => o.Ignore())
                .ForMember(d => d.UserId, o => o.Ignore())
                .ForMember(d => d.TestSteps, o => o.Ignore())
                .ForMember(d => d.RunningSince, o => o.Ignore())
                .ForMember(d => d.CustomValues, o => o.Ignore())
                .ForMember(d => d.Id, o => o.Ignore())
                .ForMember(d => d.NotifySocketURL, o => o.Ignore());
            // The Condition calls skip null Title or StatusCode, so when mapping onto an existing
            // entity they keep their current values. Unlike the create map, TestConfigId and
            // SourceTestId are ignored here, so a patch cannot change them. The finished map
            // expression is handed to MapCustoms.PatchCustomsToDomain.
            MapCustoms.PatchCustomsToDomain(CreateMap<ExploratoryTestPatchRequest, ExploratoryTest>()
                .ForMember(d => d.Title, o => o.Condition(s => s.Title != null))
                .ForMember(d => d.StatusCode, o => o.Condition(s => s.StatusCode != null))
                .ForMember(d => d.UserName, o => o.Ignore())
                .ForMember(d => d.DateStarted, o => o.Ignore())
                .ForMember(d => d.DateFinished, o => o.Ignore())
                .ForMember(d => d.RunTime, o => o.Ignore())
                .ForMember(d => d.RunTimeFormated, o => o.Ignore())
                .ForMember(d => d.ReleaseId, o => o.Ignore())
                .ForMember(d => d.ReleaseName, o => o.Ignore())
                .ForMember(d => d.TestConfigId, o => o.Ignore())
                .ForMember(d => d.ConfigurationName, o => o.Ignore())
                .ForMember(d => d.UserId, o => o.Ignore())
                .ForMember(d => d.TestSteps, o => o.Ignore())
                .ForMember(d => d.RunningSince, o => o.Ignore())
                .ForMember(d => d.SourceTestId, o => o.Ignore())
                .ForMember(d => d.CustomValues, o => o.Ignore())
                .ForMember(d => d.NotifySocketURL, o => o.Ignore()));
        }
    }
}
