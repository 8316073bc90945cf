/*
 * AutoMapper profile that moves departments between the domain type and the database view type,
 * renaming OwnerName to UserName.
 */
using AutoMapper;

using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
   public class DeptProfile : Profile
   {
      public DeptProfile()
      {
         CreateMap<Dept, ViewDept>()
            .ForMember(x => x.UserName, c => c.MapFrom(o => o.OwnerName));

         CreateMap<ViewDept, Dept>()
                 .ForMember(x => x.OwnerName, c => c.MapFrom(o => o.UserName))
                 .ForMember(x => x.DeptApp, o => o.Ignore());
      }
   }
}
