/*
 * Defines two AutoMapper maps for choice lists: domain ChoiceList to the single-item response, and
 * an update item back onto the domain ChoiceList.
 */
using System;
using AutoMapper;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.UI.ChoiceList;

namespace ralbeRio.Service.Entity.Mapping
{
    public class ChoiceListProfile : Profile
    {
        public ChoiceListProfile()
        {
            CreateMap<ChoiceList, ChoiceListResponseSingle>()
                .ForMember(d => d.Name, o => { o.MapFrom(s => s.Name); })
                .ForMember(d => d.Caption, o => { o.MapFrom(s => s.Caption); })
                .ForMember(d => d.Values, o => { o.MapFrom(s => s.Values); })
                .ForMember(d => d.Sort, o => { o.MapFrom(s => s.Sort); })
            ;

            // Caption is ignored, so mapping an update item onto an existing ChoiceList leaves its
            // Caption unchanged; on a new instance it stays at its default.
            CreateMap<ChoiceListUpdateItem, ChoiceList>()
                .ForMember(d => d.Name, o => { o.MapFrom(s => s.Name); })
                .ForMember(d => d.Caption, o => { o.Ignore(); })
                .ForMember(d => d.Values, o => { o.MapFrom(s => s.Values); })
                .ForMember(d => d.Sort, o => { o.MapFrom(s => s.Sort); })
            ;
        }
    }
}
