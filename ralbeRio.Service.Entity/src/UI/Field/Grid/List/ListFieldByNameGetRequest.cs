/*
 * Describes a GET that fetches one grid field of a list by its name, answered with a
 * GridFieldResponse. All three members come from path segments of the route, and the class also
 * implements IListManagerIdDto, so code working through that interface can read ListManagerId
 * alongside ProjectId.
 */
namespace ralbeRio.Service.Entity.UI.Field.Grid.List
{
    using System.Runtime.Serialization;
    using Common.Attributes;
    using Common.Interfaces;
    using ZALNETIA.Common.Constants;
    using ServiceStack.ServiceHost;
    using Service.Entity.UI.List;

    #region API model

    [DataContract]
    [Api(Description = "Grid field service")]
    [Route("/ui/projects/{ProjectId}/lists/{ListManagerId}/gridfields/{Name}", "GET", Summary = "Returns the field of the list for grid by field's name", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for Lists.")]
    [EntityCodeSpecificRequest(EntityCode.List)]
    public class ListFieldByNameGetRequest : IRequestDto, IProjectSpecificDto, IListManagerIdDto, IReturn<GridFieldResponse>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// The second key the route needs besides ProjectId; the same field name under another
        /// ListManagerId is a different URL.
        /// </summary>
        [DataMember(Name = "ListManagerId", IsRequired = true)]
        [ApiMember(Name = "ListManagerId", Description = "ListManager Id the current list belongs to", ParameterType = "path", IsRequired = true)]
        public int ListManagerId { get; set; }

        /// <summary>
        /// Taken from the final {Name} segment of the URL, after ProjectId and ListManagerId.
        /// </summary>
        [DataMember(Name = "Name", IsRequired = true)]
        [ApiMember(Name = "Name", Description = "The name of the field", ParameterType = "path", IsRequired = true)]
        public string Name { get; set; }
    }

    #endregion API model
}
