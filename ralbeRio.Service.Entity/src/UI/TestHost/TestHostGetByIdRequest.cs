/*
 * Describes the GET request for one test host, taking both the host id and its project id from the
 * URL path and declaring TestHostResponseSingle as the reply.
 */
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.TestHost
{
	/// <summary>
	/// Shares its path with the PATCH request, and the GET verb selects this class. Both ids are
	/// required route segments.
	/// </summary>
	[DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testhosts/{Id}", "GET")]
    [EntityCodeSpecificRequest(EntityCode.TestHost)]
    public class TestHostGetByIdRequest : IRequestById<int>, IRequestDto, IReturn<TestHostResponseSingle>, IEntityIdSpecificDto<int>, IEntityIdSpecificDto, IProjectSpecificDto, IRelatedTo<ZALNETIA.Common.Domain.TestHost>
    {
		[DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
