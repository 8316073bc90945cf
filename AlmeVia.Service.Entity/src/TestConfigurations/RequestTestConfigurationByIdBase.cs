/*
 * Holds the project ID and test configuration ID shared by the GET and DELETE requests that
 * inherit it; those subclasses add only a route, an entity code and a return type.
 */
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.TestConfigurations
{
    public class RequestTestConfigurationByIdBase : IProjectSpecificDto
    {
        [ApiMember(Name="ProjectId", Description="The ID of the project that contains the test configuration", ParameterType="path", DataType="int", IsRequired=true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// There is one ApiMember per verb, so the API docs list Id under both the GET and the
        /// DELETE route.
        /// </summary>
        [ApiMember(Name="Id", DataType="int", Description="The ID of the test configuration", IsRequired=true, ParameterType="path", Verb="GET")]
        [ApiMember(Name="Id", DataType="int", Description="The ID of the test configuration", IsRequired=true, ParameterType="path", Verb="DELETE")]
        public int Id { get; set; }
    }
}
