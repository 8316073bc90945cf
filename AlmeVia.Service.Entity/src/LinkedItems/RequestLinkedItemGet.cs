using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.LinkedItems
{
  /// <summary>
  /// Lists the links of one item. Offset and Limit are nullable, so a request that omits them can
  /// be told apart from an explicit zero. Filter is sent in the query string; use the POST search
  /// route when the expression is too long for a URL.
  /// </summary>
  [Api("Linked items service")]
  [Route("/api/v1/projects/{ProjectId}/{EntityCode}/{EntityId}/linkeditems", "GET", Summary = @"Returns the list of links of the specified item",
      Notes = @"The authenticating user must have the Read privilege for the entity (Defects, Tests and so on) that contains the link.")]
  public class RequestLinkedItemGet : RequestLinkedItemBase, IEmbeddedDto, IEntityCodeSpecificDto, IRequestAll, IReturn<ResponseLinkedItemsCollection>
  {
    /// <summary>
    /// The type of the item that has linked items
    /// </summary>
    [ApiMember(Name = "EntityCode", Description = "The type of the item that has linked items", ParameterType = "path",
        DataType = "string", IsRequired = true)]
    public string EntityCode { get; set; }

    /// <summary>
    /// The ID of the item that has linked items
    /// </summary>
    [ApiMember(Name = "EntityId", Description = "The ID of the item that has linked items", ParameterType = "path",
        DataType = "int", IsRequired = true)]
    public int EntityId { get; set; }

    /// <summary>
    /// The number of linked items to skip before counting the returned items
    /// </summary>
    [ApiMember(Name = "Offset", Description = "The number of linked items to skip before counting the returned items", ParameterType = "query",
        DataType = "int", IsRequired = false)]
    public int? Offset { get; set; }

    /// <summary>
    /// The maximum number of linked items to return
    /// </summary>
    [ApiMember(Name = "Limit", Description = "The maximum number of linked items to return", ParameterType = "query",
        DataType = "int", IsRequired = false)]
    public int? Limit { get; set; }

    /// <summary>
    /// The filter expression to apply to the list of linked items
    /// </summary>
    [ApiMember(Name = "Filter", Description = "The filter expression to apply to the list of linked items", ParameterType = "query",
        DataType = "string", IsRequired = false)]
    public string Filter { get; set; }
  }
}
