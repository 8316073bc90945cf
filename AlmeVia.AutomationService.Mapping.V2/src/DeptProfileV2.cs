/*
 * Maps the Dept entity to ResponseSingleDept with AutoMapper, with DeptName becoming Name and
 * CompanyName becoming Company.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using AlmeVia.AutomationService.DTO.Common.Dept;

namespace AlmeVia.AutomationService.Mapping.V2
{
    public class DeptProfileV2 : Profile
    {
        public DeptProfileV2()
        {
            CreateMap<Dept, ResponseSingleDept>()
                .ForMember(
                    c => c.Id,
                    o => o.MapFrom(x => x.Id)
                )
                .ForMember(
                    c => c.Name,
                    o => o.MapFrom(x => x.DeptName)
                ).ForMember(
                    c => c.Company,
                    o => o.MapFrom(x => x.CompanyName)
                );
        }    
    }
}
