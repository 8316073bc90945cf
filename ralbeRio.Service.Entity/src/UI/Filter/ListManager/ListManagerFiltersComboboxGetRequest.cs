/*
 * Declares the GET request that returns a project's list manager filters as combo box entries in a
 * ComboboxResponse. An optional Filter text comes from the query string.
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
    [RouteAttribute("/ui/projects/{ProjectId}/listmanager/filters/combobox", "GET")]
    [EntityCodeSpecificRequest(EntityCode.ListManager)]
    public class ListManagerFiltersComboboxGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>
    {
        #region REQUEST PROPERTIES

        /// <summary>
        /// Required path value for the {ProjectId} segment.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMemberAttribute(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        #region Implementation of IProjectSpecificRequestDto

        public int ProjectId { get; set; }
        #endregion

        /// <summary>
        /// Optional, and null when omitted. It matches the Filter member of the other combobox
        /// requests in wire name and binding.
        /// </summary>
        [DataMember(Name = "Filter")]
        [ApiMemberAttribute(Name = "Filter", Description = "Filters description", ParameterType = "query")]
        public string Filter { get; set; }
        #endregion
    }
}
