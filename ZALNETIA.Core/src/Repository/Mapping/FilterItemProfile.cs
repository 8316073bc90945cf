/*
 * AutoMapper profile linking filter items to table rows in both directions, matched by name.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class FilterItemProfile : Profile
    {
        public FilterItemProfile()
        {
            // Id is never copied either way, so each side keeps its own Id.
            CreateMap<TableFilterItem, FilterItem>().ForMember(d => d.Id, o => o.Ignore());
            // FormatVersion on the row is left alone when filling it from a domain item.
            CreateMap<FilterItem, TableFilterItem>()
				.ForMember(d => d.Id, o => o.Ignore())
				.ForMember(d => d.FormatVersion, o => o.Ignore())
				;
        }
    }
}
