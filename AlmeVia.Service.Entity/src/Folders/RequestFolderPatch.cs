/*
 * Carries a partial update of one folder. Each of the five editable fields is stored in a private
 * dictionary keyed by a private enum, and an entry exists only after that field's setter has run.
 * Every getter reads that dictionary, and each HasValue flag reports whether its key is present,
 * so a handler can tell a field left out from one sent as null or false. Route values sit in plain
 * auto-properties outside the dictionary.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.Folders
{
  [Api("Folders service")]
  [Route("/api/v2/projects/{ProjectId}/{EntityCode}/folders/{Id}", "PATCH", Summary = @"Updates the specified fields of an folders",
      Notes = @"The authenticating user must have the Update privilege for the entity (Defects, Tests and so on) that is stored in the folder.")]
  public class RequestFolderPatch : IRequestDto, IProjectSpecificDto, IEntityCodeSpecificDto, IIdentifiableDto,
      IReturn<ResponseFolderSingle>
  {
    /// <summary>
    /// This is the accessors' only route to the dictionary. It has no setter, so every property
    /// shares the one instance created with the object.
    /// </summary>
    private IDictionary<FieldsEnum, object> Patch
    {
      get { return _patchList; }
    }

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
    public string FolderName
    {
      get
      {
        object fieldValue;
        // TryGetValue keeps an unset field from throwing. An unset field and one set to null both
        // read as null, so FolderNameHasValue is the only way to tell them apart.
        if (Patch.TryGetValue(FieldsEnum.FolderName, out fieldValue))
          return (string)fieldValue;
        return null;
      }
      // Any assignment, null included, adds or overwrites the key and so marks the field as sent;
      // a later assignment replaces the earlier value.
      set { Patch[FieldsEnum.FolderName] = value; }
    }

    /// <summary>
    /// The flag is derived from the dictionary and has no setter; IgnoreDataMember keeps it out of
    /// the serialized body.
    /// </summary>
    [IgnoreDataMember]
    public bool FolderNameHasValue
    {
      get { return Patch.ContainsKey(FieldsEnum.FolderName); }
    }

    /// <summary>
    /// The description of the folder
    /// </summary>
    [Description("The description of the folder")]
    public string Description
    {
      get
      {
        object fieldValue;
        if (Patch.TryGetValue(FieldsEnum.Description, out fieldValue))
          return (string)fieldValue;
        return null;
      }
      set { Patch[FieldsEnum.Description] = value; }
    }

    [IgnoreDataMember]
    public bool DescriptionHasValue
    {
      get { return Patch.ContainsKey(FieldsEnum.Description); }
    }

    /// <summary>
    /// Specifies whether the folder is public
    /// </summary>
    [Description("Specifies whether the folder is public")]
    public bool IsPublic
    {
      get
      {
        object fieldValue;
        // An unset flag reads as false, the same as an explicit false. With nothing sent, IsPublic
        // is false and IsPublicHasValue is false; with false sent, IsPublic is false but
        // IsPublicHasValue is true.
        return Patch.TryGetValue(FieldsEnum.IsPublic, out fieldValue) && (bool)fieldValue;
      }
      set { Patch[FieldsEnum.IsPublic] = value; }
    }

    [IgnoreDataMember]
    public bool IsPublicHasValue
    {
      get { return Patch.ContainsKey(FieldsEnum.IsPublic); }
    }

    /// <summary>
    /// The name of the folder's parent
    /// </summary>
    [Description("The name of the folder's parent")]
    public string ParentName
    {
      get
      {
        object fieldValue;
        if (Patch.TryGetValue(FieldsEnum.ParentName, out fieldValue))
          return (string)fieldValue;
        return null;
      }
      set { Patch[FieldsEnum.ParentName] = value; }
    }

    [IgnoreDataMember]
    public bool ParentNameHasValue
    {
      get { return Patch.ContainsKey(FieldsEnum.ParentName); }
    }

    /// <summary>
    /// Specifies whether the folder is active
    /// </summary>
    [Description("Specifies whether the folder is active")]
    public bool IsActive
    {
      get
      {
        object fieldValue;
        return Patch.TryGetValue(FieldsEnum.IsActive, out fieldValue) && (bool)fieldValue;
      }
      set { Patch[FieldsEnum.IsActive] = value; }
    }

    [IgnoreDataMember]
    public bool IsActiveHasValue
    {
      get { return Patch.ContainsKey(FieldsEnum.IsActive); }
    }

    /// <summary>
    /// Starts empty, so every HasValue flag is false until a setter runs.
    /// </summary>
    private readonly IDictionary<FieldsEnum, object> _patchList = new Dictionary<FieldsEnum, object>();

    private enum FieldsEnum
    {
      FolderName,
      Description,
      IsPublic,
      ParentName,
      IsActive,
    }
  }
}
