/*
 * Converts Validation between the domain type and its table row. The domain type has ProjectId and
 * bool flags, and the row has ProjId and "Y"/"N" text flags.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class ValidationProfile : Profile
    {
        public ValidationProfile()
        {
            CreateMap<Validation, TableValidation>()
                .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId))
                .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive ? "Y" : "N"))
                .ForMember(d => d.IsNonStandard, o => o.MapFrom(s => s.IsNonStandard ? "Y" : "N"));

            // Only an exact "Y" reads as true, so "y", null or any other text gives false.
            // UserName is not filled from the row.
            CreateMap<TableValidation, Validation>()
                .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId))
                .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive == "Y"))
                .ForMember(d => d.IsNonStandard, o => o.MapFrom(s => s.IsNonStandard == "Y"))
                .ForMember(d => d.UserName, o => o.Ignore());
        }
    }
}
