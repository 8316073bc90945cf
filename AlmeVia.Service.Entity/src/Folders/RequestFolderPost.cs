using System.ComponentModel;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.Folders
{
  /// <summary>
  /// Creates a folder in the given project for the given entity type. IsActive is nullable, so an
  /// omitted value stays null and is distinguishable from false. An omitted IsPublic becomes false.
  /// </summary>
  [Api("Folders service")]
  [Route("/api/v2/projects/{ProjectId}/{EntityCode}/folders", "POST", Summary = "Creates a new folder",
    Notes = "The authenticating user must have the Update privilege for the entity (Defects, Tests and so on) for which the folder will be added")]
  public class RequestFolderPost : IRequestDto, IProjectSpecificDto, IEntityCodeSpecificDto, IReturn<ResponseFolderSingle>
  {
    /// <summary>
    /// The ID of the project you want to add the folder to
    /// </summary>
    [ApiMember(Name = "ProjectId", Description = "The ID of the project you want to add the folder to", ParameterType = "path",
    DataType = "int", IsRequired = true)]
    public int ProjectId { get; set; }

    /// <summary>
    /// The type of the items you want to store in a folder
    /// </summary>
    [ApiMember(Name = "EntityCode", Description = "The type of the items you want to store in a folder", ParameterType = "path",
        DataType = "string", IsRequired = true)]
    public string EntityCode { get; set; }

    /// <summary>
    /// The name of the folder
    /// </summary>
    [Description("The name of the folder")]
    public string FolderName { get; set; }

    /// <summary>
    /// The description of the folder
    /// </summary>
    [Description("The description of the folder")]
    public string Description { get; set; }

    /// <summary>
    /// Specifies whether the folder is public
    /// </summary>
    [Description("Specifies whether the folder is public")]
    public bool IsPublic { get; set; }

    /// <summary>
    /// The name of the folder's parent
    /// </summary>
    [Description("The name of the folder's parent")]
    public string ParentName { get; set; }

    /// <summary>
    /// Specifies whether the folder is active
    /// </summary>
    [Description("Specifies whether the folder is active")]
    public bool? IsActive { get; set; }
  }
}
