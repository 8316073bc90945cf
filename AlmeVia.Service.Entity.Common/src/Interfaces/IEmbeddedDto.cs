/*
 * Entity-code DTO contract that also names one entity by integer id.
 */
namespace AlmeVia.Service.Entity.Common.Interfaces
{
    public interface IEmbeddedDto : IEntityCodeSpecificDto
    {
        int EntityId { get; set; }
    }
}
