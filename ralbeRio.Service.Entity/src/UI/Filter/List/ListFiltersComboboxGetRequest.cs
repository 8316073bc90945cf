/*
 * Declares the GET request that lists, as combo box entries, the filters of one list inside a
 * project. ProjectId and ListManagerId both come from the route path, and an optional Filter
 * string comes from the query. The reply is a ComboboxResponse. It is tagged with
 * EntityCode.ListManager, the same code as the list manager filter requests.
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

namespace ralbeRio.Service.Entity.UI.Filter.List
{
    // REQUEST

    [DataContract]
    [ApiAttribute(Description = "Filter service")]
    [RouteAttribute("/ui/projects/{ProjectId}/lists/{ListManagerId}/filters/combobox", "GET", Summary = "Returns a list of filters of the list", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for Lists.")]
    [EntityCodeSpecificRequest(EntityCode.ListManager)]
    public class ListFiltersComboboxGetRequest :
        IRequestDto, IProjectSpecificDto, IListManagerIdDto, IReturn<ComboboxResponse>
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
        /// Second path variable. The route contains both id segments, so a matching URL always
        /// carries both.
        /// </summary>
        [DataMember(Name = "ListManagerId", IsRequired = true)]
        [ApiMemberAttribute(Name = "ListManagerId", Description = "List Manager Id the current list belongs to", ParameterType = "path", IsRequired = true)]
        #region Implementation of IListManagerIdDto

        public int ListManagerId {get; set; }
        #endregion

        /// <summary>
        /// Optional query text, null when absent.
        /// </summary>
        [DataMember(Name = "Filter")]
        [ApiMemberAttribute(Name = "Filter", Description = "Filters description", ParameterType = "query")]
        public string Filter { get; set; }
        #endregion
    }
}
