/*
 * Defines the GET request that reads the saved call-test filter settings of a project.
 * ServiceStack binds ProjectId from the route path, and IReturn tells typed clients to expect a
 * CallTestFilterSettingsResponse.
 */
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Test
{
    [DataContract]
    [Api(Description = "Test service")]
    [Route("/ui/projects/{ProjectId}/tests/calltestfilters", "GET",
        Summary = "Get call test settings", Notes = "*test service notes*")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    public class CallTestFilterSettingsGetRequest : IRequestPost, IProjectSpecificDto, IReturn<CallTestFilterSettingsResponse>, IRelatedTo<ZALNETIA.Common.Domain.Test>
    {
        /// <summary>
        /// Filled from the {ProjectId} route segment. Because it is a non-nullable int, it reads 0
        /// if it is never bound.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
