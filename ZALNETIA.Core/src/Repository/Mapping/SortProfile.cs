/*
 * Maps saved sort settings between the TableSort row and the Sort domain type, where the row's
 * FormName column carries the domain's EntityCode.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class SortProfile : Profile
    {
        public SortProfile()
        {
            // UserName is not filled from the row.
            CreateMap<TableSort, Sort>()
                .ForMember(d => d.EntityCode, o => o.MapFrom(s => s.FormName) )
                .ForMember(d => d.UserName, o => o.Ignore());
            CreateMap<Sort, TableSort>()
                .ForMember(d => d.FormName, o => o.MapFrom(s => s.EntityCode));
        }
    }

}
