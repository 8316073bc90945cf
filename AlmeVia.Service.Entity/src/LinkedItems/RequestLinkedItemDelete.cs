using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.LinkedItems
{
  /// <summary>
  /// DELETE on the same path as the single-link GET, so the HTTP verb alone picks this DTO. It
  /// returns no body, through IReturnVoid. ProjectId, EntityCode and EntityId scope the link, and
  /// Id selects which link to delete.
  /// </summary>
  [Api("Linked items service")]
  [Route("/api/v1/projects/{ProjectId}/{EntityCode}/{EntityId}/linkeditems/{Id}", "DELETE", Summary = @"Deletes the link by Id",
      Notes = "The authenticating user must have the Update privilege for the entity (Defects, Tests and so on) that contains the link.")]
  public class RequestLinkedItemDelete : RequestLinkedItemBase, IIdentifiableDto, IEmbeddedDto, IEntityCodeSpecificDto, IReturnVoid
  {
    /// <summary>
    /// The ID of the link you need to delete
    /// </summary>
    [ApiMember(Name = "Id", Description = "The ID of the link you need to delete", ParameterType = "path",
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
