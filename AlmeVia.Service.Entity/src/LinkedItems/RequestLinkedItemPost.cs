using System.ComponentModel;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.LinkedItems
{
  /// <summary>
  /// The path names the item that receives the link. The body carries LinkedEntityCode and
  /// LinkedEntityId, which identify the target item. Returns the created link as a single response.
  /// </summary>
  [Api("Linked items service")]
  [Route("/api/v1/projects/{ProjectId}/{EntityCode}/{EntityId}/linkeditems", "POST", Summary = "Creates a new link",
    Notes = "The authenticating user must have the Update privilege for the entity (Defects, Tests and so on) to which the link will be added")]
  public class RequestLinkedItemPost : RequestLinkedItemBase, IEmbeddedDto, IEntityCodeSpecificDto, IReturn<ResponseLinkedItemSingle>
  {
    /// <summary>
    /// The type of the item you need to link
    /// </summary>
    [ApiMember(Name = "EntityCode", Description = "The type of the item you need to link", ParameterType = "path",
      DataType = "string", IsRequired = true)]
    public string EntityCode { get; set; }

    /// <summary>
    /// The ID of the item you need to link
    /// </summary>
    [ApiMember(Name = "EntityId", Description = "The ID of the item you need to link", ParameterType = "path",
      DataType = "int", IsRequired = true)]
    public int EntityId { get; set; }

    /// <summary>
    /// The entity code of the item for which the link will be added
    /// </summary>
    [Description("The entity code of the item for which the link will be added")]
    public string LinkedEntityCode { get; set; }

    /// <summary>
    /// The ID of the item for which the link will be added
    /// </summary>
    [Description("The ID of the item for which the link will be added")]
    public int LinkedEntityId { get; set; }
  }
}
