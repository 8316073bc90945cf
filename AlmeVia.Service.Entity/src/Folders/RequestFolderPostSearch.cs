using System.ComponentModel;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.Folders
{
  /// <summary>
  /// POST twin of the folder list GET route. It uses the "search" segment and returns the same
  /// collection. The filter is sent in the body, so long filter expressions avoid URL limits.
  /// Offset and Limit are nullable and default to null when absent.
  /// </summary>
  [Api("Folders Service")]
  [Route("/api/v2/projects/{ProjectId}/{EntityCode}/folders/search", "POST", Summary = "Returns the list of folders in a project",
      Notes = "The authenticating user must have the <i>Read</i> privilege for the entity (Defects, Tests and so on) that are stored in folders. This method fully equivalent to GET method, but this one allows you to send large filter string.")]
  public class RequestFolderPostSearch : IRequestAll, IProjectSpecificDto, IEntityCodeSpecificDto, IReturn<ResponseFoldersCollection>, IRequestDto
  {
    /// <summary>
    /// The ID of the project that contains folders
    /// </summary>
    [ApiMember(Name = "ProjectId", Description = "The ID of the project that contains folders", ParameterType = "path",
        DataType = "int", IsRequired = true)]
    public int ProjectId { get; set; }

    /// <summary>
    /// The type of the items in the folders
    /// </summary>
    [ApiMember(Name = "EntityCode", Description = "The type of the items in the folders", ParameterType = "path",
        DataType = "string", IsRequired = true)]
    public string EntityCode { get; set; }

    /// <summary>
    /// The number of folders to skip before counting the returned folders
    /// </summary>
    [ApiMember(Name = "Offset", Description = "The number of folders to skip before counting the returned folders", ParameterType = "query",
        DataType = "int", IsRequired = false)]
    public int? Offset { get; set; }

    /// <summary>
    /// The maximum number of folders to return
    /// </summary>
    [ApiMember(Name = "Limit", Description = "The maximum number of folders to return", ParameterType = "query",
        DataType = "int", IsRequired = false)]
    public int? Limit { get; set; }

    /// <summary>
    /// Filters description
    /// </summary>
    [Description("Filters description")]
    public string Filter { get; set; }
  }
}
