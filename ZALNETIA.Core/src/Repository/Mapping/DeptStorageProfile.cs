/*
 * AutoMapper profile that maps department storage both ways by matching property names, with no
 * custom rules.
 */
using AutoMapper;

using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
   public class DeptStorageProfile : Profile
   {
      public DeptStorageProfile()
      {
         CreateMap<DeptStorage, TableDeptStorage>();
         CreateMap<TableDeptStorage, DeptStorage>();
      }
   }
}
