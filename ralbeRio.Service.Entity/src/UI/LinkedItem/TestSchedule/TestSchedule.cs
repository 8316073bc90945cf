/*
 * Declares the ServiceStack request DTOs for the linked-item endpoints of a test schedule under
 * /ui/projects/{ProjectId}/testschedules. Each class pairs one HTTP verb and route with properties
 * bound by name from the path, query or payload. Path placeholders such as {ProjectId}, {Id} and
 * {LinkId} bind to the properties of the same name, so renaming a property without its route
 * segment breaks binding. The classes hold only properties and attributes, with no behavior. Each
 * one is tagged with EntityCode.TestSchedule through EntityCodeSpecificRequest and declares its
 * response through IReturn<T> or IReturnVoid.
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

namespace ralbeRio.Service.Entity.UI.LinkedItem.TestSchedule
{
   
    /// <summary>
    /// Adds no members of its own, so its whole payload comes from
    /// LinkedItemsListingBaseGetRequest; only the /listing route and the TestSchedule entity code
    /// set it apart. The /listing suffix also keeps its path distinct from the plain GET on
    /// .../linkeditems declared further down.
    /// </summary>
    [DataContract]
    [ApiAttribute(Description = "LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/testschedules/{Id}/linkeditems/listing", Verbs.GET)]
    [EntityCodeSpecificRequest(EntityCode.TestSchedule)]
    public class TestScheduleLinkedItemListingGetRequest : LinkedItemsListingBaseGetRequest
    {
    }

    /// <summary>
    /// Shares its exact path with TestScheduleLinkedItemPostLastSelectedRequest, and the HTTP verb
    /// alone decides which DTO is bound, so a change to either route or verb must keep the pair
    /// distinct. There is no {Id} segment, so the request names a project but no particular test
    /// schedule.
    /// </summary>
    [DataContract]
    [ApiAttribute(Description = "LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/testschedules/lastselectedlinkeditem", Verbs.GET)]
    [EntityCodeSpecificRequest(EntityCode.TestSchedule)]
    public class TestScheduleLinkedItemGetLastSelectedRequest:IRequestDto, IReturn<LastSelectedLinkedItemResponse> , IProjectSpecificDto
    {
        /// <summary>
        /// Bound from the {ProjectId} path segment and marked required in the data contract; as a
        /// non-nullable int it can never be null.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the test schedule belongs",
            ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }

    /// <summary>
    /// Only ProjectId is a route segment; the other five fields are not in the path, so the client
    /// supplies them in the payload under their DataMember names.
    /// </summary>
    [DataContract]
    [ApiAttribute(Description = "LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/testschedules/lastselectedlinkeditem", Verbs.POST)]
    [EntityCodeSpecificRequest(EntityCode.TestSchedule)]
    public class TestScheduleLinkedItemPostLastSelectedRequest : IRequestDto, IReturn<LastSelectedLinkedItemResponse>, IProjectSpecificDto
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the test schedule belongs",
            ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Type, Folder and LinkAs all use LastSelectedLinkedItemValueCaption, while Title is an
        /// array of LastSelectedLinkedItemTitle, so several titles can be sent in one request; all
        /// five payload fields are marked required.
        /// </summary>
        [DataMember(Name = "Type", IsRequired = true)]
        public LastSelectedLinkedItemValueCaption Type { get; set; }

        [DataMember(Name = "Folder", IsRequired = true)]
        public LastSelectedLinkedItemValueCaption Folder { get; set; }

        [DataMember(Name = "Title", IsRequired = true)]
        public LastSelectedLinkedItemTitle[] Title { get; set; }

        [DataMember(Name = "LinkAs", IsRequired = true)]
        public LastSelectedLinkedItemValueCaption LinkAs { get; set; }

        /// <summary>
        /// Non-nullable, so when a serializer leaves it unset it reads as false rather than null.
        /// </summary>
        [DataMember(Name = "ShowInactive", IsRequired = true)]
        public Boolean ShowInactive { get; set; }
    }

    /// <summary>
    /// Batch counterpart of TestSheduleLinkedItemDeleteRequest: a POST on .../removebatch carries
    /// the link ids in LinkIds instead of one DELETE per {LinkId}, and like the single form it
    /// returns no body through IReturnVoid.
    /// </summary>
    [DataContract]
    [ApiAttribute(Description = "LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/testschedules/{Id}/linkeditems/removebatch", Verbs.POST)]
    [EntityCodeSpecificRequest(EntityCode.TestSchedule)]
    public class TestSheduleLinkedItemDeleteArrayRequest : IRequestDto, IEntityIdSpecificDto<int>, IProjectSpecificDto, ISequentialDto, IReturnVoid
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the test schedule belongs",
            ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the test schedule whose links you want to get",
            ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Ids of the links to remove in one call; nothing in this class rejects an empty or null
        /// array.
        /// </summary>
        [DataMember(Name = "LinkIds", IsRequired = true)]
        public int[] LinkIds { get; set; }

        /// <summary>
        /// Read from the query string; when absent it stays false, the bool default. Every request
        /// in this file that implements ISequentialDto declares this same property.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }

    /// <summary>
    /// Removes one link addressed by {LinkId}, alongside the owning test schedule {Id} and the
    /// {ProjectId}; all three path values bind to properties of the same name.
    /// </summary>
    [DataContract]
    [ApiAttribute(Description = "LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/testschedules/{Id}/linkeditems/{LinkId}", Verbs.DELETE,
        Summary = "Deletes the link by Id",
        Notes = "The project with the specified ID must exist. The test schedule with the specified ID must exist. The authenticating user must have the Update privilege for the TestSchedules to which the link will be added")]
    [EntityCodeSpecificRequest(EntityCode.TestSchedule)]
    public class TestSheduleLinkedItemDeleteRequest : IRequestDto, IEntityIdSpecificDto<int>, IProjectSpecificDto, ISequentialDto, IReturnVoid
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the test schedule belongs",
            ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the test schedule whose links you want to get",
            ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Identifies the link itself, separate from Id, which identifies the test schedule that
        /// owns it.
        /// </summary>
        [DataMember(Name = "LinkId", IsRequired = true)]
        [ApiMember(Name = "LinkId", Description = "The ID of the link to delete",
            ParameterType = "path", IsRequired = true)]
        public int LinkId { get; set; }

        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }

    /// <summary>
    /// The plain GET on .../linkeditems returns a ResponseLinkedItemCollection and declares its own
    /// paging and filter inputs, whereas the /listing request above takes all of its inputs from a
    /// base class.
    /// </summary>
    [DataContract]
    [ApiAttribute(Description = "LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/testschedules/{Id}/linkeditems", Verbs.GET, 
        Summary = "Returns the list of links of the specified test schedule",
        Notes = "The project with the specified ID must exist. The test schedule with the specified ID must exist. The authenticating user must have the Read privilege for the TestSchedules that contains the link.")]
    [EntityCodeSpecificRequest(EntityCode.TestSchedule)]
    public class TestSheduleLinkedItemGetRequest : IRequestDto, IReturn<ResponseLinkedItemCollection>, IEntityIdSpecificDto<int>, IProjectSpecificDto
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the test schedule belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the test schedule whose links you want to get", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Nullable, so an omitted value (null) can be told apart from an explicit 0; going by the
        /// descriptions, Offset 20 with Limit 10 would return links 21 to 30.
        /// </summary>
        [DataMember(Name = "Offset")]
        [ApiMember(Name = "Offset", Description = "The number of links to skip before counting the links to return", ParameterType = "query")]
        public int? Offset { get; set; }

        [DataMember(Name = "Limit")]
        [ApiMember(Name = "Limit", Description = "The maximum number of links to return", ParameterType = "query")]
        public int? Limit { get; set; }

        /// <summary>
        /// Free-form text that this DTO neither parses nor checks; it is null when the query string
        /// has no Filter.
        /// </summary>
        [DataMember(Name = "Filter")]
        [ApiMember(Name = "Filter", Description = "Filters description", ParameterType = "query")]
        public string Filter { get; set; }
    }

    /// <summary>
    /// Same path as the single-link POST plus a /batch suffix. Each element of Items describes one
    /// link, and the response type is the same LinkedItemResponse as in the single form.
    /// </summary>
    [DataContract]
    [ApiAttribute(Description = "LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/testschedules/{Id}/linkeditems/batch", Verbs.POST, 
        Summary = "Creates a new link",
        Notes = "The project with the specified ID must exist. The test schedule with the specified ID must exist. The authenticating user must have the Update privilege for the TestSchedules to which the link will be added")]
    [EntityCodeSpecificRequest(EntityCode.TestSchedule)]
    public class TestSheduleLinkedItemPostArrayRequest : IRequestDto, IReturn<LinkedItemResponse>, IEntityIdSpecificDto<int>, IProjectSpecificDto, ISequentialDto
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the test schedule belongs",
            ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the test schedule whose links you want to get",
            ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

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
    /// Creates one link; the target is named by the flat LinkedEntityCode and LinkedEntityId fields
    /// instead of a LinkedItemPostBody as in the batch form.
    /// </summary>
    [DataContract]
    [ApiAttribute(Description = "LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/testschedules/{Id}/linkeditems", Verbs.POST,
        Summary = "Creates a new link",
        Notes = "The project with the specified ID must exist. The test schedule with the specified ID must exist. The authenticating user must have the Update privilege for the TestSchedules to which the link will be added")]
    [EntityCodeSpecificRequest(EntityCode.TestSchedule)]
    public class TestSheduleLinkedItemPostRequest : IRequestDto, IReturn<LinkedItemResponse>, IEntityIdSpecificDto<int>, IProjectSpecificDto, ISequentialDto
    {
        /// <summary>
        /// A string, not the EntityCode constants used on the attributes, so any text binds here
        /// with no type check.
        /// </summary>
        [DataMember(Name = "LinkedEntityCode")]
        [System.ComponentModel.Description("The type of the item (Defect, Release and so on), to which the link belongs")]
        public string LinkedEntityCode { get; set; }

        /// <summary>
        /// Non-nullable int, so an omitted value binds as 0.
        /// </summary>
        [DataMember(Name = "LinkedEntityId")]
        [System.ComponentModel.Description("The identifier of the entity (item), to which the link belongs")]
        public int LinkedEntityId { get; set; }

        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the test schedule belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the test schedule whose links you want to get",
            ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }

        /// <summary>
        /// Optional and free-form; nothing in this DTO restricts its values.
        /// </summary>
        [DataMember(Name = "LinkType")]
        public string LinkType { get; set; }
    }
}
