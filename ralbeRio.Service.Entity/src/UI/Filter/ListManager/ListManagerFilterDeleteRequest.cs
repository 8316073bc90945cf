/*
 * Declares the DELETE request for one list manager filter in a project, addressed by {ProjectId}
 * and {Id} in the path. IReturnVoid tells typed clients to expect no response body. Unlike the
 * defect versions, this route gives no summary or notes for the API docs.
 */
#region

using System.Runtime.Serialization;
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
    [RouteAttribute("/ui/projects/{ProjectId}/listmanager/filters/{Id}", "DELETE")]
    [EntityCodeSpecificRequest(EntityCode.ListManager)]
    public class ListManagerFilterDeleteRequest :
           IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturnVoid
    {
        #region REQUEST PROPERTIES

        /// <summary>
        /// Required path value; like the others, it binds across the #region line.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMemberAttribute(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        #region Implementation of IProjectSpecificRequestDto

        public int ProjectId { get; set; }
        #endregion

        /// <summary>
        /// Filter key from the {Id} segment. As a non-nullable int, it defaults to 0 if never set.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMemberAttribute(Name = "Id", Description = "The ID of the filter to delete", ParameterType = "path", IsRequired = true)]
        #region Implementation of IEntityIdSpecificDto

        public int Id { get; set; }
        #endregion
        #endregion
    }
}
