using System.ComponentModel;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.Folders
{
  /// <summary>
  /// Full update of a folder. Unlike PATCH, nothing records which fields were sent. An omitted
  /// string arrives as null and an omitted IsPublic arrives as false, so clients should send every
  /// field. IsActive is nullable, so its omission stays detectable as null.
  /// </summary>
  [Api("Folders service")]
  [Route("/api/v2/projects/{ProjectId}/{EntityCode}/folders/{Id}", "PUT", Summary = "Updates folders",
      Notes = "The authenticating user must have the Update privilege for the entity (Defects, Tests and so on) that is stored in the folder")]
  public class RequestFolderPut : IRequestDto, IProjectSpecificDto, IEntityCodeSpecificDto, IIdentifiableDto, IReturn<ResponseFolderSingle>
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
    /// The ID of the folder that has the fields you need to update
    /// </summary>
    [ApiMember(Name = "Id", Description = "The ID of the folder that has the fields you need to update", ParameterType = "path",
        DataType = "string", IsRequired = true)]
    public int Id { get; set; }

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
