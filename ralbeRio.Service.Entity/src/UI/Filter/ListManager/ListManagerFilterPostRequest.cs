/*
 * Declares the POST request that creates a list manager filter in a project, extending
 * BaseFilterPostRequest with a path-bound project id.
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

    #region REQUEST

    /// <summary>
    /// The REQUEST region wraps the whole class and has no effect on the compiled type.
    /// </summary>
    [DataContract]
    [ApiAttribute(Description = "Filter service")]
    [RouteAttribute("/ui/projects/{ProjectId}/listmanager/filters", "POST")]
    [EntityCodeSpecificRequest(EntityCode.ListManager)]
    public class ListManagerFilterPostRequest :
        BaseFilterPostRequest, IProjectSpecificDto
    {
        /// <summary>
        /// Bound from {ProjectId}. The route has no {Id} segment, since the filter is being
        /// created.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMemberAttribute(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        #region Implementation of IProjectSpecificRequestDto

        public int ProjectId { get; set; }
        #endregion
    }
    #endregion
}
