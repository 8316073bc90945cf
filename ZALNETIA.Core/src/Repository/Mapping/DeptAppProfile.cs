/*
 * AutoMapper profile that converts department app records between the domain model and the
 * database row model in both directions. Flags become "Y"/"N" strings, and the card expiry date
 * goes through CCExpireDateMapping.
 */
using AutoMapper;

using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Core.Repository.Mapping.Utils;

namespace ZALNETIA.Core.Repository.Mapping
{
   public class DeptAppProfile : Profile
   {
      public DeptAppProfile()
      {
         CreateMap<DeptApp, TableDeptApp>()
                 .ForMember(dest => dest.CCExpireDate, o => o.MapFrom(s => CCExpireDateMapping.GetStrValue(s.CCExpireDate)))
                 .ForMember(d => d.IsBillingError, o => o.MapFrom(s => s.IsBillingError ? "Y" : "N"))
                 .ForMember(d => d.IsBillingExempt, o => o.MapFrom(s => s.IsBillingExempt ? "Y" : "N"));

         CreateMap<TableDeptApp, DeptApp>()
                 .ForMember(d => d.CCExpireDate, o => o.MapFrom(s => CCExpireDateMapping.GetDateValue(s.CCExpireDate)))
                 .ForMember(d => d.IsBillingError, o => o.MapFrom(s => s.IsBillingError == "Y"))
                 .ForMember(d => d.IsBillingExempt, o => o.MapFrom(s => s.IsBillingExempt == "Y"))
                 .ForMember(d => d.UserName, o => o.Ignore());
      }
   }
}
