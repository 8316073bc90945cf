/*
 * Declares the ServiceStack request DTOs for linking items to a test set, under
 * /ui/projects/{ProjectId}/testsets. The endpoints read and store a last-selected state, list a
 * test set's links, create one or several links, and fetch a combobox of candidate entities. Each
 * class pairs one verb and route with properties bound by name from the path, query or payload,
 * and declares its response through IReturn<T>. Every class is tagged with EntityCode.TestSet
 * through EntityCodeSpecificRequest.
 */
using System;
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.LinkedItem.Common;
using ServiceStack.ServiceHost;

#pragma warning disable 1591 // Xml-doc

namespace ralbeRio.Service.Entity.UI.LinkedItem.TestSet
{
    /// <summary>
    /// Same path as TestSetLinkedItemPostLastSelectedRequest; the GET verb alone routes here. There
    /// is no {Id} segment, so the request names a project but no particular test set.
    /// </summary>
    [DataContract]
    [ApiAttribute(Description = "LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/testsets/lastselectedlinkeditem", Verbs.GET)]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    public class TestSetLinkedItemGetLastSelectedRequest:IRequestDto, IReturn<LastSelectedLinkedItemResponse>, IProjectSpecificDto
    {
        /// <summary>
        /// Bound from {ProjectId}; the route cannot match without that segment, and the
        /// non-nullable int is never null.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the test set belongs",
            ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }

    /// <summary>
    /// Returns a ResponseLinkedItemCollection for one test set, taking {ProjectId} and {Id} from
    /// the path and paging and filtering from the query string.
    /// </summary>
    [DataContract]
    [ApiAttribute(Description = "LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/testsets/{Id}/linkeditems", Verbs.GET,
        Summary = "Returns the list of links of the specified test set", 
        Notes = "The project with the specified ID must exist. The test set with the specified ID must exist. The authenticating user must have the Read privilege for the TestSets that contains the link.")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    public class TestSetLinkedItemGetRequest : IRequestDto, IReturn<ResponseLinkedItemCollection>, IEntityIdSpecificDto<int>, IProjectSpecificDto
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the test set belongs",
            ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the test set whose links you want to get",
            ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Nullable, so leaving it out can be told apart from sending 0; going by the descriptions,
        /// Offset 0 with Limit 5 returns at most the first five links.
        /// </summary>
        [DataMember(Name = "Offset")]
        [ApiMember(Name = "Offset", Description = "The number of links to skip before counting the links to return", 
            ParameterType = "query")]
        public int? Offset { get; set; }

        [DataMember(Name = "Limit")]
        [ApiMember(Name = "Limit", Description = "The maximum number of links to return", 
            ParameterType = "query")]
        public int? Limit { get; set; }

        /// <summary>
        /// Passed through as raw text; this class neither parses nor validates it.
        /// </summary>
        [DataMember(Name = "Filter")]
        [ApiMember(Name = "Filter", Description = "Filters description", 
            ParameterType = "query")]
        public string Filter { get; set; }
    }

    /// <summary>
    /// Shares its path with the GET above. ProjectId comes from the path, and the remaining five
    /// fields, all marked required in the data contract, come from the payload.
    /// </summary>
    [DataContract]
    [ApiAttribute(Description = "LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/testsets/lastselectedlinkeditem", Verbs.POST)]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    public class TestSetLinkedItemPostLastSelectedRequest : IRequestDto, IReturn<LastSelectedLinkedItemResponse>, IProjectSpecificDto
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the test set belongs",
            ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Type", IsRequired = true)]
        public LastSelectedLinkedItemValueCaption Type { get; set; }

        [DataMember(Name = "Folder", IsRequired = true)]
        public LastSelectedLinkedItemValueCaption Folder { get; set; }

        /// <summary>
        /// An array, unlike the single Type, Folder and LinkAs captions, so several titles can be
        /// sent in one request.
        /// </summary>
        [DataMember(Name = "Title", IsRequired = true)]
        public LastSelectedLinkedItemTitle[] Title { get; set; }

        [DataMember(Name = "LinkAs", IsRequired = true)]
        public LastSelectedLinkedItemValueCaption LinkAs { get; set; }

        [DataMember(Name = "ShowInactive", IsRequired = true)]
        public Boolean ShowInactive { get; set; }
    }

    /// <summary>
    /// Batch form of TestSetLinkedItemPostRequest under the /batch suffix; each LinkedItemPostBody
    /// in Items describes one link, and both forms return LinkedItemResponse.
    /// </summary>
    [DataContract]
    [ApiAttribute(Description = "LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/testsets/{Id}/linkeditems/batch", Verbs.POST, 
        Summary = "Creates a new link",
        Notes = "The project with the specified ID must exist. The test set with the specified ID must exist. The authenticating user must have the Update privilege for the TestSets to which the link will be added")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    public class TestSetLinkedItemPostArrayRequest : IRequestDto, IReturn<LinkedItemResponse>, IEntityIdSpecificDto<int>, IProjectSpecificDto, ISequentialDto
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the test set belongs",
            ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the test set whose links you want to get",
            ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Query flag declared to satisfy ISequentialDto; when absent it stays false.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }

        /// <summary>
        /// Not marked required, so a payload without Items leaves the array null.
        /// </summary>
        [DataMember(Name = "Items")]
        public LinkedItemPostBody[] Items { get; set; }
    }

    /// <summary>
    /// Creates one link on the test set given by {Id}; the target entity is named by
    /// LinkedEntityCode and LinkedEntityId in the payload.
    /// </summary>
    [DataContract]
    [ApiAttribute(Description = "LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/testsets/{Id}/linkeditems", Verbs.POST, 
        Summary = "Creates a new link",
        Notes = "The project with the specified ID must exist. The test set with the specified ID must exist. The authenticating user must have the Update privilege for the TestSets to which the link will be added")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    public class TestSetLinkedItemPostRequest : IRequestDto, IReturn<LinkedItemResponse>, IEntityIdSpecificDto<int>, IProjectSpecificDto, ISequentialDto
    {
        /// <summary>
        /// Kept as a string rather than an EntityCode value, so any text binds here with no type
        /// check.
        /// </summary>
        [DataMember(Name = "LinkedEntityCode")]
        [System.ComponentModel.Description("The type of the item (Defect, Release and so on), to which the link belongs")]
        public string LinkedEntityCode { get; set; }

        /// <summary>
        /// An omitted value binds as 0 because the property is a non-nullable int.
        /// </summary>
        [DataMember(Name = "LinkedEntityId")]
        [System.ComponentModel.Description("The identifier of the entity (item), to which the link belongs")]
        public int LinkedEntityId { get; set; }

        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the test set belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the test set whose links you want to get",
            ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }

        /// <summary>
        /// Optional free-form text; this DTO enforces no set of allowed values.
        /// </summary>
        [DataMember(Name = "LinkType")]
        public string LinkType { get; set; }
    }

    /// <summary>
    /// Lists candidate entities for linking as a ComboboxResponse. The literal tobelinked/combobox
    /// segments sit directly under testsets with no {Id}, so the request names no particular test
    /// set.
    /// </summary>
    [DataContract]
    [ApiAttribute(Description = "LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/testsets/tobelinked/combobox", Verbs.GET, 
        Summary = "Returns the list of available entities to be linked to test's sets",
        Notes = "The project with the specified ID must exist.")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    public class TestSetToBeLinkedGetRequest :
        IRequestDto, IReturn<ComboboxResponse>, IProjectSpecificDto
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project, to which the test's sets belongs",
            ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Filter")]
        [ApiMember(Name = "Filter", Description = "The filter expression to apply to the returned list", 
            ParameterType = "query")]
        public string Filter { get; set; }

        /// <summary>
        /// A plain bool, so leaving it out of the query string yields false.
        /// </summary>
        [DataMember(Name = "ShowInactive")]
        [ApiMember(Name = "ShowInactive", Description = "Specifies whether the test's sets is enabled (active)", ParameterType = "query")]
        public bool ShowInactive { get; set; }
    }
}
