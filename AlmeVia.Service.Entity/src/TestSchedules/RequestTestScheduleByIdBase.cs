/*
 * Gives the GET and DELETE test schedule requests their shared project and schedule IDs, both
 * taken from the route path.
 */
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.TestSchedules
{
    /// <summary>
    /// Carries no Route attribute; each derived request adds its own route, verb and return type,
    /// and Id lists one ApiMember entry per verb.
    /// </summary>
    public class RequestTestScheduleByIdBase 
        : IProjectSpecificDto
    {
        /// <summary>
        /// The project ID the test schedule belongs
        /// </summary>
        [ApiMember(Name = "ProjectId", Description = "The ID of the project that contains the test schedule", ParameterType = "path", DataType = "int", IsRequired = true)]
        public int ProjectId { get; set; }
        /// <summary>
        /// The test schedule ID
        /// </summary>
        [ApiMember(Name = "Id", Description = "The ID of the test schedule", ParameterType = "path", DataType = "int", IsRequired = true, Verb = "GET")]
        [ApiMember(Name = "Id", Description = "The ID of the test schedule", ParameterType = "path", DataType = "int", IsRequired = true, Verb = "DELETE")]
        public int Id { get; set; }
    }
}
