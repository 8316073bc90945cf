/*
 * Declares the PATCH request that updates one list manager filter, adding only a project id to
 * what BaseFilterPatchRequest carries. Binding for the {Id} segment has to come from that base
 * type.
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
    [RouteAttribute("/ui/projects/{ProjectId}/listmanager/filters/{Id}", "PATCH")]
    [EntityCodeSpecificRequest(EntityCode.ListManager)]
    public class ListManagerFilterPatchRequest :
        BaseFilterPatchRequest, IProjectSpecificDto
    {
        /// <summary>
        /// Path-bound project id that makes the request implement IProjectSpecificDto.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMemberAttribute(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        #region Implementation of IProjectSpecificRequestDto

        public int ProjectId { get; set; }
        #endregion
    }
}
