/*
 * Registers AutoMapper maps in both directions between RequirementsHistory and the functional-spec
 * history view, matching each member by name with no custom rules.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class RequirementsHistoryProfile : Profile
    {
        public RequirementsHistoryProfile()
        {
            CreateMap<RequirementsHistory, ViewFunctionalSpecsHistory>();
            CreateMap<ViewFunctionalSpecsHistory,RequirementsHistory>();

        }
    }
}
