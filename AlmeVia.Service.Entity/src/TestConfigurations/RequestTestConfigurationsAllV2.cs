/*
 * Request DTO for listing a project's test configurations over a version 2 GET route. ProjectId is
 * bound from the path, and the optional Offset, Limit and Filter query values narrow and page the
 * list, which is returned as a ResponseTestConfigurationCollection.
 */
using System.ComponentModel;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;

using EntityCode = ZALNETIA.Common.Constants.EntityCode;

namespace AlmeVia.Service.Entity.TestConfigurations
{
    /// <summary>
    /// The POST search request exposes the same operation for filters too long to fit in a query
    /// string, so keep the two in step when adding parameters.
    /// </summary>
    [Api("Test Service")]
    [Route(
        "/api/v2/projects/{ProjectId}/configurations", "GET",
        Summary = "Returns the list of test configurations in a project",
        Notes =
            "The authenticating user must have the <i>Read</i> privilege for the <i>Test Library</i>.")]
    [EntityCodeSpecificRequest(EntityCode.TestConfiguration)]
    public class RequestTestConfigurationsAllV2 : IRequestAll, IProjectSpecificDto, IReturn<ResponseTestConfigurationCollection>
    {
        /// <summary>
        /// Taken from the {ProjectId} route segment. The nullable Offset and Limit below stay null
        /// when omitted, which keeps them apart from an explicit 0.
        /// </summary>
        [ApiMember(Name="ProjectId", Description="The ID of the project that contains test configurations", ParameterType="path", DataType="int", IsRequired=true)]
        public int ProjectId
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the offset.
        /// </summary>
        [ApiMember(Name = "Offset", Description = "The number of test configurations to skip before counting the returned test configurations", ParameterType = "query", DataType = "int", IsRequired = false)] 
        public int? Offset { get; set; }

        /// <summary>
        /// Gets or sets the limit.
        /// </summary>
        [ApiMember(Name = "Limit", Description = "The maximum number of test configurations to return", ParameterType = "query", DataType = "int", IsRequired = false)] 
        public int? Limit { get; set;}

        /// <summary>
        /// Gets or sets the filter.
        /// </summary>
        [ApiMember(Name = "Filter", Description = "The filter expression to apply to the list of test configurations", ParameterType = "query", DataType = "string", IsRequired = false)]
        public string Filter { get; set; }
    }
}
