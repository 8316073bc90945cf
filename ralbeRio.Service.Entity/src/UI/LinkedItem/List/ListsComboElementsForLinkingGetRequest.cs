/*
 * Carries the GET call that lists the elements of one list type for linking: the project and the
 * list type come from the path, an optional Search comes from the query string, and the result is
 * a ListsElementsForLinkingResponseCollection.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.LinkedItem.List
{
    /// <summary>
    /// Tags the request with the List entity code from the shared constants, because the route
    /// itself has no entity segment.
    /// </summary>
    [Api(Description = "LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/lists/{ListTypeCode}/comboelementsforlinking", "GET", Summary = "", Notes = "")]
    [EntityCodeSpecificRequestAttribute(EntityCode.List)]
    [DataContract]
    public class ListsComboElementsForLinkingGetRequest : IRequestDto, IReturn<ListsElementsForLinkingResponseCollection>, IProjectSpecificDto
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "ListTypeCode", IsRequired = true)]
        [ApiMember(Name = "ListTypeCode", Description = "List type code", ParameterType = "path", IsRequired = true)]
        public string ListTypeCode { get; set; }

        /// <summary>
        /// Unlike the path values this one is optional, so it stays null when omitted.
        /// </summary>
        [DataMember(Name = "Search")]
        [ApiMember(Name = "Search", Description = "", ParameterType = "query")]
        public string Search { get; set; }
    }
}
