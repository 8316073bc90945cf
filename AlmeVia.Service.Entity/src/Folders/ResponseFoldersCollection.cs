/*
 * Response body for folder lists, returned by both the GET list route and the POST search route.
 * It is a CollectionResponseBase over ResponseFolderSingle that overrides Metadata and Results
 * only to attach API documentation attributes.
 */
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common;

namespace AlmeVia.Service.Entity.Folders
{
  public class ResponseFoldersCollection : CollectionResponseBase<ResponseFolderSingle>
  {
    /// <summary>
    /// Metadata about the folder list
    /// </summary>
    [ApiMember(Name = "Metadata", Description = "Metadata about the folder list", ParameterType = "body",
    DataType = "Metadata", IsRequired = true)]
    public override CollectionResponseMetadata Metadata { get; set; }

    /// <summary>
    /// An array of folders
    /// </summary>
    [ApiMember(Name = "Results", Description = "An array of folders", ParameterType = "body",
    DataType = "List", IsRequired = true)]
    public override ResponseFolderSingle[] Results { get; set; }
  }
}
