/*
 * Defines the DELETE request for one list custom field, addressed by three path values: the
 * project, the list manager and the field's own Id. It carries no body fields. ServiceStack binds
 * each route placeholder to the property of the same name, and IReturnVoid tells typed clients not
 * to expect a response object.
 */
namespace ralbeRio.Service.Entity.UI.ListCustomField
{
    using ralbeRio.Service.Entity.Common.Attributes;
    using ZALNETIA.Common.Constants;
    using ralbeRio.Service.Entity.Common.Interfaces;
    using System.Runtime.Serialization;
    using ServiceStack.ServiceHost;

    /// <summary>
    /// The GET-by-id and PATCH requests in this folder use this same route template, so only the
    /// HTTP verb decides which request type a call binds to. Changing the path here without
    /// changing theirs moves delete off the shared address.
    /// </summary>
    [DataContract]
    [Api(Description = "List Custom field service")]
    [Route(
        "/ui/projects/{ProjectId}/listmanager/{ListManagerId}/customfields/{Id}", "DELETE",
        Summary = "Delete list custom field")]
    [EntityCodeSpecificRequest(EntityCode.ListManager)]
    public class ListCustomFieldDeleteRequest : IRequestDelete<int>, IProjectSpecificDto, IListManagerIdDto, IReturnVoid
    {
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(
            Name = "Id",
            Description = "The ID of the custom field to update",
            ParameterType = "path",
            IsRequired = true)]
        public int Id { get; set; }

        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(
            Name = "ProjectId",
            Description = "The ID of the project to which the custom field belongs",
            ParameterType = "path",
            IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "ListManagerId", IsRequired = true)]
        [ApiMember(
            Name = "ListManagerId",
            Description = "ListManager Id",
            ParameterType = "path",
            IsRequired = true)]
        public int ListManagerId { get; set; }
    }
}
