using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class ListManagerProfile : Profile
    {
        public ListManagerProfile()
        {
            // The view has no combobox or title source, so these are left for callers to fill.
            CreateMap<ViewListManager, ListManagerEntity>()
              .ForMember(d => d.ListBehaviorsCombobox, o => o.Ignore())
              .ForMember(d => d.Title, o => o.Ignore());
            CreateMap<ListManagerEntity, ViewListManager>();

            // The table has no caption or behavior columns; those come only through the view map.
            CreateMap<TableListManager, ListManagerEntity>()
                .ForMember(d => d.ListCaption, o => o.Ignore())
                .ForMember(d => d.ListEditCaption, o => o.Ignore())
                .ForMember(d => d.ListBehaviors, o => o.Ignore())
                .ForMember(d => d.ListBehaviorsCombobox, o => o.Ignore())
                .ForMember(d => d.Title, o => o.Ignore());
            // Maps by matching names, the list's name going to the table's Title (the view gives it
            // back as ListName); entity properties with no table column are not written.
            CreateMap<ListManagerEntity, TableListManager>()
                .ForMember(d => d.Title, o => o.MapFrom(s => s.ListName));
        }
    }
}
