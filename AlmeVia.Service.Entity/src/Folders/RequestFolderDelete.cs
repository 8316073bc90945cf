using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.Folders
{
  /// <summary>
  /// DELETE on the shared single-folder path. It returns no body, through IReturnVoid. The folder
  /// is located by ProjectId, EntityCode and Id.
  /// </summary>
  [Api("Folders service")]
  [Route("/api/v2/projects/{ProjectId}/{EntityCode}/folders/{Id}", "DELETE", Summary = @"Delete folder by Id",
      Notes = @"The authenticating user must have the Update privilege for the entity (Defects, Tests and so on) that is stored in the folder.")]
  public class RequestFolderDelete : IRequestDto, IProjectSpecificDto, IEntityCodeSpecificDto, IIdentifiableDto, IReturnVoid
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
    /// The ID of the folder you need to delete
    /// </summary>
    [ApiMember(Name = "Id", Description = "The ID of the folder you need to delete", ParameterType = "path",
        DataType = "string", IsRequired = true)]
    public int Id { get; set; }
  }
}
