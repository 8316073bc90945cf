using AutoMapper;

using ZALNETIA.Common;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Core.Repository.Mapping.Utils;


namespace ZALNETIA.Core.Repository.Mapping
{
   public partial class DefectProfile : Profile
   {
      public DefectProfile()
      {
         // Zero estimates and zero percent complete are written as null, so a row can't tell "not
         // set" from a real zero. A 0.0m estimate is stored as null.
         CreateMap<Defect, TableBug>()
                 .ForMember(d => d.EstHrs, o => o.MapFrom(s => s.EstHrs == 0 ? (decimal?)null : s.EstHrs))
                 .ForMember(d => d.EstHrsRemaining, o => o.MapFrom(s => s.EstHrsRemaining == 0 ? (decimal?)null : s.EstHrsRemaining))
                 .ForMember(d => d.PctComplete, o => o.MapFrom(s => s.PctComplete == 0 ? (byte?)null : (byte?)s.PctComplete));

         // Reading back, null hours become 0, so a null column and a zero column load the same
         // way.
         CreateMap<TableBugsDeleted, Defect>()
                 .ForMember(d => d.ActHrs, o => o.MapFrom(s => s.ActHrs ?? 0))
                 .ForMember(d => d.EstHrs, o => o.MapFrom(s => s.EstHrs ?? 0))
                 .ForMember(d => d.EstHrsRemaining, o => o.MapFrom(s => s.EstHrsRemaining ?? 0));
      }
   }
}
