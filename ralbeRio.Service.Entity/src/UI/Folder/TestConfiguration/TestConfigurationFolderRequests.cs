/*
 * Declares the request objects that ServiceStack binds for the test configuration folder endpoints
 * under /ui/projects/{ProjectId}/testconfigurations: delete, read one, patch, create, list all,
 * and two combobox lists. Each class maps a URL and an HTTP verb through its Route attribute.
 * Route placeholders fill the same-named int properties, and the other members come from the body
 * or the query string. The IReturn markers tell typed clients which response type to expect, and
 * IReturnVoid marks the three write requests as having no response body. Every class carries
 * EntityCode.TestConfiguration, and the classes share no state or call order.
 */
using ZALNETIA.Common;
using ServiceStack.ServiceHost;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.Folder.TestConfiguration
{
    /// <summary>
    /// Deletes one folder. Both route placeholders are bound from the path, so a request for
    /// /ui/projects/5/testconfigurations/folders/12 arrives with ProjectId 5 and Id 12.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute]
    [ApiAttribute(Description = "Folder service")]
    [Route("/ui/projects/{ProjectId}/testconfigurations/folders/{Id}", "DELETE")]
    [EntityCodeSpecificRequestAttribute(EntityCode.TestConfiguration)]
    public class TestConfigurationFolderDeleteRequest : IRequestDto, IProjectSpecificDto, IReturnVoid, IEntityIdSpecificDto<int>
    {
        /// <summary>
        /// With a data contract on the class, only members marked DataMember take part in
        /// serialization. IsRequired marks the member as mandatory for that contract, and ApiMember
        /// documents it as a path parameter in the API metadata.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the folder to delete", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
    }

    /// <summary>
    /// This request shares its path with the delete request and differs only by verb. A typed
    /// client gets a FolderResponseFull back.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute]
    [ApiAttribute(Description = "Folder service")]
    [Route("/ui/projects/{ProjectId}/testconfigurations/folders/{Id}", "GET")]
    [EntityCodeSpecificRequestAttribute(EntityCode.TestConfiguration)]
    public class TestConfigurationFolderGetRequest : IRequestDto, IProjectSpecificDto, IReturn<FolderResponseFull>, IEntityIdSpecificDto<int>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the folder to get", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
    }

    /// <summary>
    /// Partial update of one folder. ParentId and IsActive are nullable, so an omitted value
    /// arrives as null rather than 0 or false, and a handler can tell it apart from an explicit
    /// value. FolderName and Description are strings and are null when omitted.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute]
    [ApiAttribute(Description = "Folder service")]
    [Route("/ui/projects/{ProjectId}/testconfigurations/folders/{Id}", "PATCH")]
    [EntityCodeSpecificRequestAttribute(EntityCode.TestConfiguration)]
    public class TestConfigurationFolderPatchRequest : IRequestDto, IProjectSpecificDto, IReturnVoid, IEntityIdSpecificDto<int>
    {
        /// <summary>
        /// The name of the folder
        /// </summary>
        [Description("The name of the folder")]
        [DataMember(Name = "FolderName")]
        public string FolderName { get; set; }

        /// <summary>
        /// The description of the folder
        /// </summary>
        [Description("The description of the folder")]
        [DataMember(Name = "Description")]
        public string Description { get; set; }

        /// <summary>
        /// The ID of the parent folder
        /// </summary>
        [Description("The ID of the parent folder")]
        [DataMember(Name = "ParentId")]
        public int? ParentId { get; set; }

        /// <summary>
        /// Specifies whether folder is enabled (active)
        /// </summary>
        [DataMember(Name = "IsActive")]
        [Description("Specifies whether the folder is enabled (active)")]
        public bool? IsActive { get; set; }

        /// <summary>
        /// ProjectId and Id are taken from the route, alongside the optional body fields above.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the folder to update", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
    }

    /// <summary>
    /// Creates a folder by posting to the folder collection, so there is no Id member. ParentId is
    /// a plain int, unlike in the patch request, so a body that leaves it out binds as 0.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute]
    [ApiAttribute(Description = "Folder service")]
    [Route("/ui/projects/{ProjectId}/testconfigurations/folders", "POST")]
    [EntityCodeSpecificRequestAttribute(EntityCode.TestConfiguration)]
    public class TestConfigurationFolderPostRequest : IRequestDto, IProjectSpecificDto, IReturnVoid
    {
        /// <summary>
        /// The ID of the parent folder
        /// </summary>
        [Description("The ID of the parent folder")]
        [DataMember(Name = "ParentId")]
        public int ParentId { get; set; }

        /// <summary>
        /// The name of the folder
        /// </summary>
        [Description("The name of the folder")]
        [DataMember(Name = "FolderName")]
        public string FolderName { get; set; }

        /// <summary>
        /// The description of the folder
        /// </summary>
        [Description("The description of the folder")]
        [DataMember(Name = "Description")]
        public string Description { get; set; }

        /// <summary>
        /// This is the only path value for a create; the new folder's placement comes from ParentId
        /// in the body.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }

    /// <summary>
    /// Combobox list of folders. Summary and Notes appear in the generated API docs. Its literal
    /// combobox segment sits where the single-folder GET has {Id}, so both paths must stay distinct
    /// for the route table to tell them apart.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute]
    [ApiAttribute(Description = "Folder service")]
    [Route("/ui/projects/{ProjectId}/testconfigurations/folders/combobox", "GET",
        Summary = "Returns the list of folders of the test configurations",
        Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for the test configurations that is stored in the folder.")]
    [EntityCodeSpecificRequestAttribute(EntityCode.TestConfiguration)]
    public class TestConfigurationFoldersComboboxGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>
        , IFilterIdDto, IFolderIdDto, IReleaseDto, IReleaseIdDto, ISearchDto, IGroupingDto, IShowInactiveDto
    {
        /// <summary>
        /// This value comes from the path; every other member of this class is an optional
        /// query-string value.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Filter")]
        [ApiMember(Name = "Filter", Description = "Filters description", ParameterType = "query")]
        public string Filter { get; set; }

        /// <summary>
        /// Nullable, so three states reach the handler: true, false, or null when the query string
        /// omits it.
        /// </summary>
        [DataMember(Name = "ShowInactive")]
        [ApiMember(Name = "ShowInactive", Description = "Show inactive", ParameterType = "query")]
        public bool? ShowInactive { get; set; }

        /// <summary>
        /// These nullable ids are null when absent from the query string, rather than 0.
        /// </summary>
        [DataMember(Name = "FilterId")]
        [ApiMember(Name = "FilterId", Description = "Filter id", ParameterType = "query")]
        public int? FilterId { get; set; }

        [DataMember(Name = "FolderId")]
        [ApiMember(Name = "FolderId", Description = "The ID of the folder containing the defect", ParameterType = "query")]
        public int? FolderId { get; set; }

        [DataMember(Name = "ReleaseId")]
        [ApiMember(Name = "ReleaseId", Description = "Id of the release the defect belongs to", ParameterType = "query")]
        public int? ReleaseId { get; set; }

        /// <summary>
        /// The release is given as a pair: the id as an int, and its type as a free string.
        /// </summary>
        [DataMember(Name = "ReleaseType")]
        [ApiMember(Name = "ReleaseType", Description = "Type of the release the defect belongs to", ParameterType = "query")]
        public string ReleaseType { get; set; }

        /// <summary>
        /// SearchWhere and SearchWhat form a pair, and both are plain strings with no format
        /// enforced here.
        /// </summary>
        [DataMember(Name = "SearchWhere")]
        [ApiMember(Name = "SearchWhere", Description = "Where to search", ParameterType = "query")]
        public string SearchWhere { get; set; }

        [DataMember(Name = "SearchWhat")]
        [ApiMember(Name = "SearchWhat", Description = "What to search", ParameterType = "query")]
        public string SearchWhat { get; set; }

        /// <summary>
        /// Grouping takes up to three field and value pairs, numbered 1 to 3; each pair uses the
        /// same suffix on both properties.
        /// </summary>
        [DataMember(Name = "GroupingField1")]
        [ApiMember(Name = "GroupingField1", Description = "First field name for grouping", ParameterType = "query")]
        public string GroupingField1 { get; set; }

        [DataMember(Name = "GroupingValue1")]
        [ApiMember(Name = "GroupingValue1", Description = "First value for grouping", ParameterType = "query")]
        public string GroupingValue1 { get; set; }

        [DataMember(Name = "GroupingField2")]
        [ApiMember(Name = "GroupingField2", Description = "Second field name for grouping", ParameterType = "query")]
        public string GroupingField2 { get; set; }

        [DataMember(Name = "GroupingValue2")]
        [ApiMember(Name = "GroupingValue2", Description = "Second value for grouping", ParameterType = "query")]
        public string GroupingValue2 { get; set; }

        [DataMember(Name = "GroupingField3")]
        [ApiMember(Name = "GroupingField3", Description = "Third field name for grouping", ParameterType = "query")]
        public string GroupingField3 { get; set; }

        [DataMember(Name = "GroupingValue3")]
        [ApiMember(Name = "GroupingValue3", Description = "Third value for grouping", ParameterType = "query")]
        public string GroupingValue3 { get; set; }
    }

    /// <summary>
    /// Lists all folders of the project. Plain DataContract is the same attribute as the fully
    /// qualified form on the other classes. The route matches the create request's path and differs
    /// only by verb.
    /// </summary>
    [DataContract]
    [ApiAttribute(Description = "Folder service")]
    [Route("/ui/projects/{ProjectId}/testconfigurations/folders", "GET")]
    [EntityCodeSpecificRequestAttribute(EntityCode.TestConfiguration)]
    public class TestConfigurationFolderGetAllRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseFolderCollection>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }

    /// <summary>
    /// Serves the FolderName edit-field combobox under the editfields path rather than the folders
    /// path. It has only project, filter and show-inactive members and declares none of the filter
    /// or grouping interfaces.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute]
    [ApiAttribute]
    [Route("/ui/projects/{ProjectId}/testconfigurations/editfields/FolderName/combobox", "GET")]
    [EntityCodeSpecificRequestAttribute(EntityCode.TestConfiguration)]
    public class TestConfigurationFoldersFolderNameComboboxGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Filter")]
        [ApiMember(Name = "Filter", Description = "Filters description", ParameterType = "query")]
        public string Filter { get; set; }

        /// <summary>
        /// A non-nullable bool, unlike the other combobox request, so an omitted ShowInactive binds
        /// as false.
        /// </summary>
        [DataMember(Name = "ShowInactive")]
        [ApiMember(Name = "ShowInactive", Description = "Show inactive", ParameterType = "query")]
        public bool ShowInactive { get; set; }
    }
}
