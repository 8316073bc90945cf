using AutoMapper;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using AlmeVia.Service.Entity.LinkedItems;

namespace AlmeVia.Service.Entity.Mapping
{
    /// <summary>
    /// Links between two items: each end is an entity code (in the response form of
    /// EntityCodeUtilities) and an id (FKId and LinkedFkId in the domain).
    /// </summary>
    public class LinkedItemProfile : Profile
    {
        public LinkedItemProfile()
        {
            CreateMap<LinkedItem, ResponseLinkedItemSingle>()
                .ForMember(d => d.LinkId, o => o.MapFrom(s => s.Id))
                .ForMember(d => d.EntityId, o => o.MapFrom(s => s.FKId))
                .ForMember(d => d.LinkedEntityId, o => o.MapFrom(s => s.LinkedFkId))
                .ForMember(d => d.EntityCode, o => o.MapFrom(s => EntityCodeUtilities.EntityCodeToResponse(s.EntityCode)))
                .ForMember(d => d.LinkedEntityCode, o => o.MapFrom(s => EntityCodeUtilities.EntityCodeToResponse(s.LinkedEntityCode)))
                .ForMember(d => d.UpdatedUserName, o => o.MapFrom(s => s.UserName));

            // A link made through the API is an active one.
            CreateMap<RequestLinkedItemPost, LinkedItem>()
                .ForMember(d => d.FKId, o => o.MapFrom(s => s.EntityId))
                .ForMember(d => d.LinkedFkId, o => o.MapFrom(s => s.LinkedEntityId))
                .ForMember(d => d.IsActive, o => o.MapFrom(s => true));
        }
    }
}
