/*
 * Models the GET request that lists the releases in the project named by the route, with paging
 * and filtering taken from the query string and ResponseReleasesCollection as the response type.
 */
using System.ComponentModel;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.Releases
{
    [Api("Releases service")]
    [Route("/api/v1/projects/{ProjectId}/releases",
            "GET",
            Summary = "Returns the list of releases in a project",
            Notes = "The authenticating user must have the <i>Read</i> privilege for <i>Releases</i>.")]
    [EntityCodeSpecificRequest(EntityCode.Releases)]
    public class RequestReleaseGet : RequestReleaseBase, IRequestAll, IReturn<ResponseReleasesCollection>
    {
        /// <summary>
        /// Nullable, so an omitted offset stays null and a handler can tell it apart from an
        /// explicit 0.
        /// </summary>
        [ApiMember(Name = "Offset",
            Description = "The number of releases to skip before counting the returned releases",
            ParameterType = "query",
            DataType = "int",
            IsRequired = false)]
        public int? Offset { get; set; }

        /// <summary>
        /// Nullable like Offset. With Offset 20 and Limit 10, the descriptions ask for releases 21
        /// through 30.
        /// </summary>
        [ApiMember(Name = "Limit",
            Description = "The maximum number of releases to return in the response",
            ParameterType = "query",
            DataType = "int",
            IsRequired = false)]
        public int? Limit { get; set; }

        /// <summary>
        /// Null when the query string carries no filter parameter.
        /// </summary>
        [ApiMember(Name = "Filter",
            Description = "The filter expression to apply to the list of releases",
            ParameterType = "query",
            DataType = "string",
            IsRequired = false)]
        public string Filter { get; set; }
    }
}
