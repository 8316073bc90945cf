using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.Folders
{
  /// <summary>
  /// GET on the same path that PUT, PATCH and DELETE also use; the verb selects this DTO. Returns
  /// one folder within the given project and entity type.
  /// </summary>
  [Api("Folders service")]
  [Route("/api/v2/projects/{ProjectId}/{EntityCode}/folders/{Id}", "GET", Summary = @"Returns information about folder by Id",
      Notes = @"The authenticating user must have the Read privilege for the entity (Defects, Tests and so on) that is stored in the folder.")]
  public class RequestFolderById : IRequestDto, IProjectSpecificDto, IEntityCodeSpecificDto, IIdentifiableDto, IReturn<ResponseFolderSingle>
  {
    /// <summary>
    /// The ID of the project that contains the folder
    /// </summary>
    [ApiMember(Name = "ProjectId", Description = "The ID of the project that contains the folder", ParameterType = "path",
        DataType = "int", IsRequired = true)]
    public int ProjectId { get; set; }

    /// <summary>
    /// The type of the items in the folder
    /// </summary>
    [ApiMember(Name = "EntityCode", Description = "The type of the items in the folder", ParameterType = "path",
        DataType = "string", IsRequired = true)]
    public string EntityCode { get; set; }

    /// <summary>
    /// The ID of the folder you need to get
    /// </summary>
    [ApiMember(Name = "Id", Description = "The ID of the folder you need to get", ParameterType = "path",
        DataType = "string", IsRequired = true)]
    public int Id { get; set; }
  }
}
