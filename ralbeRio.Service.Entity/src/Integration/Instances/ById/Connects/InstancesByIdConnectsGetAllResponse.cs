/*
 * Response for the connects list. It adds no members, so its whole shape comes from
 * CollectionResponseBase over connect items.
 */
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.Integration.Instances.ById.Connects
{
    public class InstancesByIdConnectsGetAllResponse: CollectionResponseBase<InstancesByIdConnectsGetAllResponseItem>, IResponseDto
    {
    }
}
