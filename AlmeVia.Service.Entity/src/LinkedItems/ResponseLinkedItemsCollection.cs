/*
 * Response body for lists of links on one item, returned by both the GET linkeditems route and the
 * POST search route. It is a CollectionResponseBase over ResponseLinkedItemSingle whose Metadata
 * and Results overrides only add API documentation attributes.
 */
using System.Collections.Generic;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common;

namespace AlmeVia.Service.Entity.LinkedItems
{
  public class ResponseLinkedItemsCollection : CollectionResponseBase<ResponseLinkedItemSingle>
  {
    /// <summary>
    /// Metadata about the links list
    /// </summary>
    [ApiMember(Name = "Metadata", Description = "Metadata about the links list", ParameterType = "body",
    DataType = "Metadata", IsRequired = true)]
    public override CollectionResponseMetadata Metadata { get; set; }

    /// <summary>
    /// An array of links
    /// </summary>
    [ApiMember(Name = "Results", Description = "An array of links", ParameterType = "body",
    DataType = "List", IsRequired = true)]
    public override ResponseLinkedItemSingle[] Results { get; set; }
  }
}
