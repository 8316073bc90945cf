/*
 * Declares the request objects that ServiceStack binds for the test set folder endpoints under
 * /ui/projects/{ProjectId}/testsets: list all, read one, patch, create, and two combobox lists.
 * Each Route attribute pairs a URL template with a verb, and the template's placeholders fill the
 * same-named int properties. The remaining members are read from the body or the query string.
 * IReturn markers name the response type for typed clients, and IReturnVoid marks patch and create
 * as returning no body. Each class is tagged with EntityCode.TestSet and holds only its own bound
 * values.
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

namespace ralbeRio.Service.Entity.UI.Folder.TestSet
{
    /// <summary>
    /// Lists every folder of the project, and a typed client receives a ResponseFolderCollection.
    /// The path equals the create request's path, and only the verb separates them.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute]
    [ApiAttribute(Description = "Folder service")]
    [Route("/ui/projects/{ProjectId}/testsets/folders", "GET")]
    [EntityCodeSpecificRequestAttribute(EntityCode.TestSet)]
    public class TestSetFolderGetAllRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseFolderCollection>
    {
        /// <summary>
        /// A data contract on the class limits serialization to DataMember members. IsRequired
        /// marks this one as mandatory, and ApiMember records it as a path parameter.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }

    /// <summary>
    /// Reads one folder. For /ui/projects/3/testsets/folders/40, ProjectId binds to 3 and Id binds
    /// to 40.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute]
    [ApiAttribute(Description = "Folder service")]
    [Route("/ui/projects/{ProjectId}/testsets/folders/{Id}", "GET")]
    [EntityCodeSpecificRequestAttribute(EntityCode.TestSet)]
    public class TestSetFolderGetRequest : IRequestDto, IProjectSpecificDto, IReturn<FolderResponseFull>, IEntityIdSpecificDto<int>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the folder to get", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
    }

    /// <summary>
    /// Partial update that shares the single-folder path with the GET and differs by verb. ParentId
    /// and IsActive are nullable, so a value the body omits stays null instead of becoming 0 or
    /// false. The string fields are likewise null when absent.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute]
    [ApiAttribute(Description = "Folder service")]
    [Route("/ui/projects/{ProjectId}/testsets/folders/{Id}", "PATCH")]
    [EntityCodeSpecificRequestAttribute(EntityCode.TestSet)]
    public class TestSetFolderPatchRequest : IRequestDto, IProjectSpecificDto, IReturnVoid, IEntityIdSpecificDto<int>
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
        /// Both ids come from the route and are never optional, unlike the body fields.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the folder to update", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
    }

    /// <summary>
    /// Creates a folder under the project. ParentId is a non-nullable int here, so leaving it out
    /// of the body yields 0 rather than null.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute]
    [ApiAttribute(Description = "Folder service")]
    [Route("/ui/projects/{ProjectId}/testsets/folders", "POST")]
    [EntityCodeSpecificRequestAttribute(EntityCode.TestSet)]
    public class TestSetFolderPostRequest : IRequestDto, IProjectSpecificDto, IReturnVoid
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
        /// This is the one route value for a create; there is no Id because the folder does not
        /// exist yet.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }

    /// <summary>
    /// Combobox list of test set folders, with Summary and Notes shown in the API docs. The literal
    /// combobox segment occupies the position of {Id} in the single-folder route, so changing
    /// either path must keep them distinguishable.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute]
    [ApiAttribute(Description = "Folder service")]
    [Route("/ui/projects/{ProjectId}/testsets/folders/combobox", "GET",
        Summary = "Returns the list of folders of the test sets",
        Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for the test sets that is stored in the folder.")]
    [EntityCodeSpecificRequestAttribute(EntityCode.TestSet)]
    public class TestSetFoldersComboboxGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>
        , IFilterIdDto, IFolderIdDto, IReleaseDto, IReleaseIdDto, ISearchDto, IGroupingDto, IShowInactiveDto
    {
        /// <summary>
        /// Only this member is bound from the path; all others are optional query values.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Filter")]
        [ApiMember(Name = "Filter", Description = "Filters description", ParameterType = "query")]
        public string Filter { get; set; }

        /// <summary>
        /// Nullable, so a missing query value stays null instead of defaulting to false.
        /// </summary>
        [DataMember(Name = "ShowInactive")]
        [ApiMember(Name = "ShowInactive", Description = "Show inactive", ParameterType = "query")]
        public bool? ShowInactive { get; set; }

        /// <summary>
        /// Both ids are nullable ints and are null when the query string omits them.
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
        /// A plain string that accompanies ReleaseId; no set of allowed values is enforced here.
        /// </summary>
        [DataMember(Name = "ReleaseType")]
        [ApiMember(Name = "ReleaseType", Description = "Type of the release the defect belongs to", ParameterType = "query")]
        public string ReleaseType { get; set; }

        /// <summary>
        /// This search pair is passed as two independent strings.
        /// </summary>
        [DataMember(Name = "SearchWhere")]
        [ApiMember(Name = "SearchWhere", Description = "Where to search", ParameterType = "query")]
        public string SearchWhere { get; set; }

        [DataMember(Name = "SearchWhat")]
        [ApiMember(Name = "SearchWhat", Description = "What to search", ParameterType = "query")]
        public string SearchWhat { get; set; }

        /// <summary>
        /// Up to three grouping levels, each a field name plus a value that share the digit suffix
        /// 1, 2 or 3.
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
    /// FolderName combobox under the editfields path, carrying only project, filter and
    /// show-inactive members without the wider filter interfaces.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute]
    [ApiAttribute]
    [Route("/ui/projects/{ProjectId}/testsets/editfields/FolderName/combobox", "GET")]
    [EntityCodeSpecificRequestAttribute(EntityCode.TestSet)]
    public class TestSetFoldersFolderNameComboboxGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Filter")]
        [ApiMember(Name = "Filter", Description = "Filters description", ParameterType = "query")]
        public string Filter { get; set; }

        /// <summary>
        /// A non-nullable bool, so omission binds as false, whereas the folder combobox above keeps
        /// null.
        /// </summary>
        [DataMember(Name = "ShowInactive")]
        [ApiMember(Name = "ShowInactive", Description = "Show inactive", ParameterType = "query")]
        public bool ShowInactive { get; set; }
    }
}
