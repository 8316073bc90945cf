/*
 * Declares the GET request that lists a project's list manager filters as a
 * ResponseFilterCollection. The project id in the path is its only input.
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
    [RouteAttribute("/ui/projects/{ProjectId}/listmanager/filters", "GET")]
    [EntityCodeSpecificRequest(EntityCode.ListManager)]
    public class ListManagerFilterGetRequest :
        IRequestDto, IProjectSpecificDto, IReturn<ResponseFilterCollection>
    {
        #region REQUEST PROPERTIES

        /// <summary>
        /// The route's only variable, marked required in both the data contract and the API
        /// metadata.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMemberAttribute(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        #region Implementation of IProjectSpecificRequestDto

        public int ProjectId { get; set; }
        #endregion
        #endregion
    }
}
