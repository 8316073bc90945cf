/*
 * Registers AutoMapper conversions between the Requirement domain type and three sources: the
 * functional-spec table row, its deleted-rows table and its view. On read, null percent and hour
 * columns become 0. On write, 0 hours become null again, so an unset column and an entered zero
 * look the same to the domain. Members without a ForMember rule map by matching name.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class RequirementProfile : Profile
    {
        public RequirementProfile()
        {
            // Example: a row with EstHrs null and ActHrs 3.5 yields a Requirement with EstHrs 0
            // and ActHrs 3.5.
            CreateMap<TableFunctionalSpec, Requirement>()
                .ForMember(d => d.PctComplete, o => o.MapFrom(s => s.PctComplete ?? 0 ))
                .ForMember(d => d.EstHrs, o => o.MapFrom(s => s.EstHrs ?? 0 ))
                .ForMember(d => d.ActHrs, o => o.MapFrom(s => s.ActHrs ?? 0 ))
                .ForMember(d => d.EstHrsRemaining, o => o.MapFrom(s => s.EstHrsRemaining ?? 0 ));
            // PctComplete is copied as is, so a 0 percent stays 0 in the table rather than turning
            // into null like the hour fields.
            CreateMap<Requirement, TableFunctionalSpec>()

                .ForMember(d => d.PctComplete, o => o.MapFrom(s => s.PctComplete))
                .ForMember(d => d.EstHrs, o => o.MapFrom(s => s.EstHrs == 0 ? (decimal?)null : s.EstHrs))
                .ForMember(d => d.ActHrs, o => o.MapFrom(s => s.ActHrs == 0 ? (decimal?)null : s.ActHrs))
                .ForMember(d => d.EstHrsRemaining, o => o.MapFrom(s => s.EstHrsRemaining == 0 ? (decimal?)null : s.EstHrsRemaining));

            CreateMap<TableFunctionalSpecsDeleted, Requirement>()
                .ForMember(d => d.PctComplete, o => o.MapFrom(s => s.PctComplete ?? 0 ));

            CreateMap<ViewFunctionalSpec, Requirement>()
                .ForMember(d => d.PctComplete, o => o.MapFrom(s => s.PctComplete ?? 0 ))
                .ForMember(d => d.EstHrs, o => o.MapFrom(s => s.EstHrs ?? 0 ))
                .ForMember(d => d.ActHrs, o => o.MapFrom(s => s.ActHrs ?? 0 ))
                .ForMember(d => d.EstHrsRemaining, o => o.MapFrom(s => s.EstHrsRemaining ?? 0));
            CreateMap<Requirement, ViewFunctionalSpec>()
                .ForMember(d => d.EstHrs, o => o.MapFrom(s => s.EstHrs == 0 ? (decimal?)null : s.EstHrs))
                .ForMember(d => d.ActHrs, o => o.MapFrom(s => s.ActHrs == 0 ? (decimal?)null : s.ActHrs))
                .ForMember(d => d.EstHrsRemaining, o => o.MapFrom(s => s.EstHrsRemaining == 0 ? (decimal?)null : s.EstHrsRemaining));
        }
    }
}
