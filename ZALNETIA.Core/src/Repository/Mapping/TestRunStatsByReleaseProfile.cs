/*
 * Maps test-run statistics by release between the database view entity and its domain view type in
 * both directions, using only same-name matching with no member overrides.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class TestRunStatsByReleaseProfile : Profile
    {
        public TestRunStatsByReleaseProfile()
        {
            CreateMap<Entity.DbModels.ViewTestRunStatsByRelease, Common.Domain.Views.ViewTestRunStatsByRelease>();

            CreateMap<Common.Domain.Views.ViewTestRunStatsByRelease, Entity.DbModels.ViewTestRunStatsByRelease>();
        }
    }
}
