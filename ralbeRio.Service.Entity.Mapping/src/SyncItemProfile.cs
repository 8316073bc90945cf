/*
 * Defines AutoMapper maps in both directions between the domain SyncItem and SyncItemResponse. Id,
 * ExternalId and Url are copied across in each direction, and only the response side receives a
 * tracker name.
 */
using AutoMapper;

using ralbeRio.Service.Entity.Common;

namespace ralbeRio.Service.Entity.Mapping
{
    public class SyncItemProfile : Profile
    {
        public SyncItemProfile()
        {
            CreateMap<ZALNETIA.Common.Domain.SyncItem, SyncItemResponse>()
                .ForMember(d => d.Id, obj => obj.MapFrom(s => s.Id))
                .ForMember(d => d.BugTrackerName, obj => obj.MapFrom(s => "JIRA"))
                .ForMember(d => d.ExternalId, obj => obj.MapFrom(s => s.ExternalId))
                .ForMember(d => d.Url, obj => obj.MapFrom(s => s.Url));


            CreateMap<SyncItemResponse, ZALNETIA.Common.Domain.SyncItem>()
                .ForMember(d => d.Id, obj => obj.MapFrom(s => s.Id))
                .ForMember(d => d.ExternalId, obj => obj.MapFrom(s => s.ExternalId))
                .ForMember(d => d.Url, obj => obj.MapFrom(s => s.Url))
                .ForMember(d => d.EntityCode, obj => obj.Ignore())
                .ForMember(d => d.ProjectId, obj => obj.Ignore());


        }
    }
}
