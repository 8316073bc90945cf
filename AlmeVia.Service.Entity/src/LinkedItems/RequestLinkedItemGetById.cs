using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.LinkedItems
{
  /// <summary>
  /// Same path as the linked-item DELETE route; only the GET verb separates the two. Returns a
  /// single link, scoped by ProjectId, EntityCode and EntityId, with Id taken from the last path
  /// segment.
  /// </summary>
  [Api("Linked items service")]
  [Route("/api/v1/projects/{ProjectId}/{EntityCode}/{EntityId}/linkeditems/{Id}", "GET", Summary = @"Returns information on a single link",
      Notes = @"The authenticating user must have the Read privilege for the entity (Defects, Tests and so on) that contains the link.")]
  public class RequestLinkedItemGetById : RequestLinkedItemBase, IIdentifiableDto, IEmbeddedDto, IEntityCodeSpecificDto,
      IReturn<ResponseLinkedItemSingle>
  {
    /// <summary>
    /// The ID of the link you need to get
    /// </summary>
    [ApiMember(Name = "Id", Description = "The ID of the link you need to get", ParameterType = "path",
        DataType = "string", IsRequired = true)]
    public int Id { get; set; }

    /// <summary>
    /// The type of the item that has the linked item
    /// </summary>
    [ApiMember(Name = "EntityCode", Description = "The type of the item that has the linked item", ParameterType = "path",
        DataType = "string", IsRequired = true)]
    public string EntityCode { get; set; }

    /// <summary>
    /// The ID of the item that has the linked item
    /// </summary>
    [ApiMember(Name = "EntityId", Description = "The ID of the item that has the linked item", ParameterType = "path",
        DataType = "int", IsRequired = true)]
    public int EntityId { get; set; }
  }
}
