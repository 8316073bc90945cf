using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.Folders
{
  /// <summary>
  /// Version 2 folders route. It does not inherit a base class, so ProjectId is declared here.
  /// Offset and Limit are nullable, so an omitted value is distinguishable from zero. Filter is
  /// read from the query string; the POST search route accepts longer filters.
  /// </summary>
  [Api("Folders service")]
  [Route("/api/v2/projects/{ProjectId}/{EntityCode}/folders", "GET", Summary = @"Returns the list of folders of the specified item",
      Notes = @"The authenticating user must have the Read privilege for the entity (Defects, Tests and so on) that is stored in the folder.")]
  public class RequestFolderAll : IRequestDto, IProjectSpecificDto, IEntityCodeSpecificDto, IRequestAll, IReturn<ResponseFoldersCollection>
  {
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
    /// The ID of the project that contains folders
    /// </summary>
    [ApiMember(Name = "ProjectId", Description = "The ID of the project that contains folders", ParameterType = "path",
    DataType = "int", IsRequired = true)]
    public int ProjectId { get; set; }

    /// <summary>
    /// The type of items in the folders
    /// </summary>
    [ApiMember(Name = "EntityCode", Description = "The type of items in the folders", ParameterType = "path",
        DataType = "string", IsRequired = true)]
    public string EntityCode { get; set; }

    /// <summary>
    /// The filter expression to apply to the list of folders
    /// </summary>
    [ApiMember(Name = "Filter", Description = "The filter expression to apply to the list of folders", ParameterType = "query",
        DataType = "string", IsRequired = false)]
    public string Filter { get; set; }
  }
}
