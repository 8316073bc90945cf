/*
 * Models a POST search over a project's releases that mirrors the GET list request, with the same
 * paging parameters, IRequestAll marker and response type. Filter is carried in the request body
 * instead of the query string, so long filter expressions fit.
 */
using System.ComponentModel;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.Releases
{
    [Api("Releases service")]
    [Route("/api/v1/projects/{ProjectId}/releases/search",
           "POST",
            Summary = "Returns the list of releases in a project",
            Notes = "The authenticating user must have the <i>Read</i> privilege for Releases. This method fully equivalent to GET method, but this one allows you to send large filter string.")]
    [EntityCodeSpecificRequest(EntityCode.Releases)]
    public class RequestReleasePostSearch : RequestReleaseBase, IRequestAll, IReturn<ResponseReleasesCollection>
	{
        /// <summary>
        /// Offset and Limit stay documented as nullable query parameters on this POST route,
        /// matching the GET request.
        /// </summary>
        [ApiMember(Name = "Offset",
            Description = "The number of releases to skip before counting the returned releases",
            ParameterType = "query",
            DataType = "int",
            IsRequired = false)]
        public int? Offset { get; set; }

        [ApiMember(Name = "Limit",
            Description = "The maximum number of releases to return",
            ParameterType = "query",
            DataType = "int",
            IsRequired = false)]
        public int? Limit { get; set; }

        /// <summary>
        /// Described only with Description and not ApiMember, so unlike Offset and Limit it is not
        /// documented as a query parameter.
        /// </summary>
        [Description("Filters description")]
        public string Filter { get; set; }
	}
}
