/*
 * GET request for the test host fields available to a filter within one project. It is answered
 * with a ResponseGridFieldCollection and tagged with EntityCode.TestHost. Its route notes require
 * an existing project and Read on TestHosts.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Field.Grid;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Field.Filter
{
    [DataContract]
    [Api(Description = "Filter field service")]
    [Route("/ui/projects/{ProjectId}/testhosts/filterfields", "GET",
        Summary = "Returns a list of fields of the test host for filter",
        Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for TestHosts.")]
    [EntityCodeSpecificRequest(EntityCode.TestHost)]
    public class TestHostFilterFieldGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseGridFieldCollection>
    {
        #region API Specific Properties

        /// <summary>
        /// Read from the {ProjectId} path segment, so /ui/projects/6/testhosts/filterfields binds
        /// 6.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        #endregion
    }
}
