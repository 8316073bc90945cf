/*
 * Describes GET on a list manager's comboelementsforlinking route, tagged with EntityCode.List.
 * Its declared reply is a ListsElementsForLinkingResponseCollection of id and title pairs offered
 * when choosing an item to link.
 */
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;

using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;

using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.LinkedItem.List.ComboForLinking
{
    [DataContract]
    [Api(Description = "LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/lists/{ListManagerId}/comboelementsforlinking",
        "GET",
        Summary = "",
        Notes = "")]
    [EntityCodeSpecificRequest(EntityCode.List)]
    public class ListsComboElementsForLinkingGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ListsElementsForLinkingResponseCollection>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path",
            IsRequired = true)]
        public int ProjectId { get; set; }
        /// <summary>
        /// Path value naming the list manager whose elements are listed. Together with ProjectId it
        /// scopes the lookup.
        /// </summary>
        [DataMember(Name = "ListManagerId", IsRequired = true)]
        [ApiMember(Name = "ListManagerId", Description = "The ID of the list manager", ParameterType = "path",
            IsRequired = true)]
        public int ListManagerId { get; set; }
        /// <summary>
        /// Optional query text that is left null when the query string omits it.
        /// </summary>
        [DataMember(Name = "Search")]
        [ApiMember(Name = "Search", Description = "", ParameterType = "query")]
        public string Search { get; set; }
    }
}
