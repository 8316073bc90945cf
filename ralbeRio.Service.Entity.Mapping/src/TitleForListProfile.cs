/*
 * Maps a list title setup post request onto a TitleForList, placing its seven title parts into the
 * numbered Value1 to Value7 members.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.UI.List.TitleSetup;

namespace ralbeRio.Service.Entity.Mapping;
public class TitleForListProfile : Profile
{
    public TitleForListProfile()
    {
        // The slots run prefix, field, separator, field, separator, field, suffix, so Value3 holds
        // Separator1 and Value7 holds Suffix. Identity, department, list type, update stamp and
        // user name members are ignored.
        CreateMap<ListTitleSetupPostRequest, TitleForList>()
         .ForMember(d => d.Value1, o => o.MapFrom(s => s.Prefix))
         .ForMember(d => d.Value2, o => o.MapFrom(s => s.Field1))
         .ForMember(d => d.Value3, o => o.MapFrom(s => s.Separator1))
         .ForMember(d => d.Value4, o => o.MapFrom(s => s.Field2))
         .ForMember(d => d.Value5, o => o.MapFrom(s => s.Separator2))
         .ForMember(d => d.Value6, o => o.MapFrom(s => s.Field3))
         .ForMember(d => d.Value7, o => o.MapFrom(s => s.Suffix))
         .ForMember(d => d.Id, o => o.Ignore())
         .ForMember(d => d.DeptId, o => o.Ignore())
         .ForMember(d => d.ListTypeCode, o => o.Ignore())
         .ForMember(d => d.DateUpdated, o => o.Ignore())
         .ForMember(d => d.UpdateUserId, o => o.Ignore())
         .ForMember(d => d.UserName, o => o.Ignore())
        ;
    }
}
