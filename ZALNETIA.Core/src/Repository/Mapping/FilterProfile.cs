/*
 * Registers AutoMapper conversions in both directions between the domain Filter and the
 * TableFilter row. The boolean public flag is stored as a "Y"/"N" string, and the access type is
 * rebuilt from that flag and the project id when reading back.
 */
using AutoMapper;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class FilterProfile : Profile
    {
        public FilterProfile()
        {

            CreateMap<Filter, TableFilter>()
                .ForMember(d => d.ProjId, o =>
                    o.MapFrom(s => s.ProjectId))
                .ForMember(d => d.IsPublic, o =>
                    o.MapFrom(s => s.IsPublic ? "Y" : "N"))
                .ForMember(d => d.FormatVersion, o =>
                    o.Ignore());

            // Only an exact uppercase "Y" reads as public. A public row with ProjId null or 0
            // becomes CompanyWide, and one with ProjId 7 becomes ProjectSpecific. Any row not
            // marked "Y" is Private.
            CreateMap<TableFilter, Filter>()
                .ForMember(d => d.ProjectId, o =>
                    o.MapFrom(s => s.ProjId == null ? 0 : s.ProjId))
                .ForMember(d => d.IsPublic, o =>
                    o.MapFrom(s => s.IsPublic == "Y" ? true : false))
                 .ForMember(d => d.AccessType, o =>
                     o.MapFrom(s => s.IsPublic == "Y" ?
                       ((s.ProjId == null || s.ProjId == 0) ? FilterType.CompanyWide : FilterType.ProjectSpecific) : FilterType.Private))
                .ForMember(d => d.FilterItems, o =>
                   o.Ignore())
                 .ForMember(d => d.UserName, o =>
                   o.Ignore());

        }
    }
}
