/*
 * Registers AutoMapper maps between the domain Dept and ResponseDeptSingle in both directions,
 * with members paired by matching names.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using AlmeVia.Service.Entity.Depts;

namespace AlmeVia.Service.Entity.Mapping
{
    public class DeptProfile : Profile
    {
        public DeptProfile()
        {
            this.CreateMap<ZALNETIA.Common.Domain.Dept, ResponseDeptSingle>();

            // The listed domain members are ignored so configuration validation passes; on a new
            // Dept they keep their defaults.
            this.CreateMap<ResponseDeptSingle, ZALNETIA.Common.Domain.Dept>()
                .ForMember(d => d.OwnerName, o => o.Ignore())
                .ForMember(d => d.CompanyName, o => o.Ignore())
                .ForMember(d => d.CompanyId, o => o.Ignore())
                .ForMember(d => d.UpdateUserId, o => o.Ignore())
                .ForMember(d => d.PageSize, o => o.Ignore())
                .ForMember(d => d.DeptApp, o => o.Ignore())
                .ForMember(d => d.UserName, o => o.Ignore());

        }
    }
}
