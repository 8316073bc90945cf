using System.Linq;
using AutoMapper;
using ralbeRio.Service.Entity.UI.ListManager;
using ZALNETIA.Common.Domain;

namespace ralbeRio.Service.Entity.Mapping
{
    /// <summary>
    /// AutoMapper profile for the list manager. The stored behaviours ("Key=Y;...") go to the
    /// response as ListBehaviorsRaw, which the service turns into ListBehaviors; the request
    /// names the chosen behaviour codes separated by commas, which the quick-form rule reads
    /// from ListBehaviorsCombobox.
    /// </summary>
    public class ListManagerProfile : Profile
    {
        public ListManagerProfile()
        {
            CreateMap<ListManagerEntity, ListManagerResponseSingle>()
                .ForMember(d => d.ListBehaviors, o => o.Ignore())
                .ForMember(d => d.ListBehaviorsString, o => o.Ignore())
                .ForMember(d => d.ListBehaviorsRaw, o => o.MapFrom(s => s.ListBehaviors));

            CreateMap<ListManagerResponseSingle, ListManagerEntity>()
                .ForMember(d => d.ListBehaviors, o => o.MapFrom(s => s.ListBehaviorsRaw))
                .ForMember(d => d.ListBehaviorsCombobox, o => o.Ignore());

            CreateMap<ListManagerPostRequest, ListManagerEntity>()
                .ForMember(d => d.ListBehaviors, o => o.Ignore())
                .ForMember(d => d.ListBehaviorsCombobox, o => o.MapFrom(s => Behaviors(s.ListBehaviors)));

            // Partial update: only the values the request names replace the stored ones.
            CreateMap<ListManagerPatchRequest, ListManagerEntity>()
                .ForMember(d => d.Description, o => o.Condition(s => s.Description != null))
                .ForMember(d => d.ListDataSeparatedBy, o => o.Condition(s => s.ListDataSeparatedBy != null))
                .ForMember(d => d.ListCaption, o => o.Condition(s => s.ListCaption != null))
                .ForMember(d => d.ListEditCaption, o => o.Condition(s => s.ListEditCaption != null))
                .ForMember(d => d.ListBehaviors, o => o.Ignore())
                .ForMember(d => d.ListBehaviorsCombobox, o => o.MapFrom(s => Behaviors(s.ListBehaviors)));
        }

        private static System.Collections.Generic.List<Combobox> Behaviors(string codes)
        {
            return string.IsNullOrWhiteSpace(codes) ? null
                : codes.Split(',').Select(c => new Combobox { Value = c.Trim(), Caption = c.Trim() }).ToList();
        }
    }
}
