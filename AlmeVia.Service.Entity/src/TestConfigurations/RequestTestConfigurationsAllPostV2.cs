/*
 * Search request for the test configurations in a project, sent as a version 2 POST so that the
 * filter can travel in the body. It pairs with the GET listing request and returns the same
 * collection type. ProjectId comes from the path, and Offset and Limit are documented as optional
 * query values.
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
    /// This is the same operation as the GET listing at /configurations; only the verb and the
    /// /search suffix differ, and both declare ResponseTestConfigurationCollection.
    /// </summary>
    [Route(
        "/api/v2/projects/{ProjectId}/configurations/search", "POST",
        Summary = "Returns the list of test configurations in a project",
        Notes =
            "The authenticating user must have the <i>Read</i> privilege for the <i>Test Library</i>." +
            " This method fully equivalent to GET method, but this one allows you to send large filter string.")]
    [EntityCodeSpecificRequest(EntityCode.TestConfiguration)]
    public class RequestTestConfigurationsAllPostV2 : IRequestAll, IProjectSpecificDto, IReturn<ResponseTestConfigurationCollection>
    {
        /// <summary>
        /// Only ProjectId binds from the path. Filter carries just a Description and no ApiMember,
        /// so it is not documented as a query parameter here.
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
        [ApiMember(Name = "Offset", Description = "The number of tests to skip before counting the returned test configurations", ParameterType = "query", DataType = "int", IsRequired = false)]
        public int? Offset { get; set; }

        /// <summary>
        /// Gets or sets the limit.
        /// </summary>
        [ApiMember(Name = "Limit", Description = "The maximum number of test configurations to return", ParameterType = "query", DataType = "int", IsRequired = false)]
        public int? Limit { get; set; }

        /// <summary>
        /// Gets or sets the filter.
        /// </summary>
        [Description("Filters description")]
        public string Filter { get; set; }
    }
}
