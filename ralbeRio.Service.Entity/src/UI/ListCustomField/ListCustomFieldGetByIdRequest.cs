/*
 * GET request for one list custom field, addressed by project, list manager and field Id, all
 * taken from path segments. IReturn<ListCustomFieldResponseSingle> tells typed clients which body
 * to deserialize. Through Id it implements IEntityIdSpecificDto<int>, which
 * ListCustomFieldResponseSingle also implements, so code written against that interface can read
 * the Id from either the request or the response.
 */
namespace ralbeRio.Service.Entity.UI.ListCustomField
{
    using System.Runtime.Serialization;
    using ralbeRio.Service.Entity.Common;
    using ralbeRio.Service.Entity.Common.Attributes;
    using ralbeRio.Service.Entity.Common.Interfaces;
    using ZALNETIA.Common.Constants;
    using ServiceStack.ServiceHost;
    using System.ComponentModel;

    /// <summary>
    /// Shares its path with the DELETE and PATCH requests, so the GET verb alone selects this type.
    /// </summary>
    [DataContract]
    [Api(Description = "List Custom field service")]
    [Route("/ui/projects/{ProjectId}/listmanager/{ListManagerId}/customfields/{Id}", "GET", Summary = "Returns custom field by id")]
    [EntityCodeSpecificRequest(EntityCode.ListManager)]
    public class ListCustomFieldGetByIdRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IListManagerIdDto, IReturn<ListCustomFieldResponseSingle>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(
            Name = "ProjectId",
            Description = "The ID of the project to which the custom field belongs",
            ParameterType = "path",
            IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(
            Name = "Id",
            Description = "The ID of the custom field you want to get",
            ParameterType = "path",
            IsRequired = true)]
        public int Id { get; set; }

        [DataMember(Name = "ListManagerId", IsRequired = true)]
        [ApiMember(
            Name = "ListManagerId",
            Description = "ListManager Id",
            ParameterType = "path",
            IsRequired = true)]
        public int ListManagerId { get; set; }
    }
}
