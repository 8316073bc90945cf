/*
 * Registers an AutoMapper map that turns database view rows into domain test host run objects.
 */
using AutoMapper;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class TestHostRunsProfile : Profile
    {
        public TestHostRunsProfile()
        {
            CreateMap<Entity.DbModels.ViewTestHostRun, ZALNETIA.Common.Domain.TestHostRuns>();
        }
    }
}
