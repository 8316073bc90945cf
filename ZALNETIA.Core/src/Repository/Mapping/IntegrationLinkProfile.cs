/*
 * Maps IntegrationLink to and from TableItgLinkedItem. ForeignId is renamed to ExternalId and
 * back; all other members map by matching names.
 */
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Core.Repository.Entity.DbModels;
using AutoMapper;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class IntegrationLinkProfile : Profile
    {
        public IntegrationLinkProfile()
        {
            CreateMap<IntegrationLink, TableItgLinkedItem>()
                .ForMember(d => d.ExternalId, o => o.MapFrom(s => s.ForeignId));

            CreateMap<TableItgLinkedItem, IntegrationLink>()
                .ForMember(d => d.ForeignId, o => o.MapFrom(s => s.ExternalId));
        }
    }
}
