/*
 * Shared request shape for addressing one test inside one project. Both path values are declared
 * required, and Id carries separate API metadata for GET and DELETE so each verb documents it.
 */
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.Tests.V2
{
    public class RequestTestByIdBase : IProjectSpecificDto
    {
        /// <summary>
        ///     Required. The ID of the test
        /// </summary>
        [ApiMember(Name = "Id",
            DataType = "int",
            Description = "The ID of the test",
            IsRequired = true,
            ParameterType = "path",
            Verb = "GET")]
        [ApiMember(Name = "Id",
            DataType = "int",
            Description = "The ID of the test",
            IsRequired = true,
            ParameterType = "path",
            Verb = "DELETE")]
        public int Id { get; set; }

        /// <summary>
        /// ProjectId declares no Verb, so this one attribute covers both routes built on this base.
        /// </summary>
        [ApiMember(Name = "ProjectId", Description = "The ID of the project that contains the test", ParameterType = "path", DataType = "int", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
