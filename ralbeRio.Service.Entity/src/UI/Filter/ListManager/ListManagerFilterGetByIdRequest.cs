/*
 * Declares the GET request that fetches one list manager filter by id within a project, answered
 * with a FilterResponse. Both inputs come from the route path.
 */
#region

using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

// ReSharper disable once CheckNamespace
#endregion

namespace ralbeRio.Service.Entity.UI.Filter.ListManager
{
    // REQUEST

    [DataContract]
    [ApiAttribute(Description = "Filter service")]
    [RouteAttribute("/ui/projects/{ProjectId}/listmanager/filters/{Id}", "GET")]
    [EntityCodeSpecificRequest(EntityCode.ListManager)]
    public class ListManagerFilterGetByIdRequest :
        IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturn<FilterResponse>
    {
        #region REQUEST PROPERTIES

        /// <summary>
        /// Required path value that scopes the request to one project.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMemberAttribute(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        #region Implementation of IProjectSpecificRequestDto

        public int ProjectId { get; set; }
        #endregion

        /// <summary>
        /// Shares /listmanager/filters/{Id} with the DELETE and PATCH requests; only the GET verb
        /// routes a call to this type. The attributes bind to the property below even though
        /// #region and summary lines sit between them.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMemberAttribute(Name = "Id", Description = "The ID of the filter to get", ParameterType = "path", IsRequired = true)]
        #region Implementation of IEntityIdSpecificDto

        /// <summary>
        /// Ид записи
        /// </summary>
        public int Id { get; set; }
        #endregion
        #endregion
    }
}
