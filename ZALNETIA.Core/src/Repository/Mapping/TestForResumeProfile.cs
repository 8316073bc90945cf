/*
 * Registers an AutoMapper profile that turns ViewTestsForResume rows into TestForResume objects.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class TestForResumeProfile : Profile
    {
        public TestForResumeProfile()
        {
            // One-way map; members are matched by name, with no reverse mapping.
            CreateMap<ViewTestsForResume, TestForResume>();
        }
    }
}
