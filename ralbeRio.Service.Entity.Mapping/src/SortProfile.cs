/*
 * Turns a domain sort order into a sorting entry of the listing configuration.
 */
using AutoMapper;
using ralbeRio.Service.Entity.UI.Config;
using ZALNETIA.Common.Domain;

namespace ralbeRio.Service.Entity.Mapping
{
    public class SortProfile : Profile
    {
        public SortProfile()
        {
            CreateMap<SortOrderBy, ListingConfigSorting>()
                .ForMember(d => d.ColName, o => o.MapFrom(s => s.FieldName))
                .ForMember(d => d.Direction, o => o.MapFrom(s => s.Direction));
        }
    }
}
