using System.ComponentModel;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.LinkedItems
{
  /// <summary>
  /// POST twin of the GET linked-items route. It uses the literal "search" segment and returns the
  /// same collection. The filter travels in the body instead of the query string, so long filter
  /// expressions are not limited by URL length. Offset and Limit are still documented as query
  /// parameters.
  /// </summary>
  [Api("Linked items service")]
  [Route("/api/v1/projects/{ProjectId}/{EntityCode}/{EntityId}/linkeditems/search", "POST", Summary = "Returns the list of links in a project",
      Notes = "The authenticating user must have the <i>Read</i> privilege for the entity (Defects, Tests and so on) that contains the link. This method fully equivalent to GET method, but this one allows you to send large filter string.")]
  public class RequestLinkedItemPostSearch : RequestLinkedItemBase, IEmbeddedDto, IEntityCodeSpecificDto, IRequestAll, IReturn<ResponseLinkedItemsCollection>
  {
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
    /// Filters description
    /// </summary>
    [Description("Filters description")]
    public string Filter { get; set; }
  }
}
