/*
 * Request DTO for GET /projects/{ProjectId}/testrunner/fields, answered with a
 * ResponseTestFieldCollection.
 */
#region Using

using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Interfaces;

#endregion

namespace ralbeRio.Service.Entity.TestRunner.Fields
{
    /// <summary>
    /// ProjectId is required and taken from the path. AllFields is an optional query flag; as a
    /// plain bool it reads false when omitted, so leaving it out has the same effect as passing
    /// false.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/projects/{ProjectId}/testrunner/fields", "GET", Summary = "Returns a list of fields of the specified item", Notes = "The project with the specified ID must exist.")]
    public class TestFieldGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseTestFieldCollection>
    {
        /// <summary>
        /// Project ID
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Output format (allFields or short)
        /// </summary>
        [DataMember(Name = "AllFields")]
        [ApiMember(Name = "AllFields", Description = "Specifies how fields must be returns", ParameterType = "query")]
        public bool AllFields { get; set; }
    }
}
