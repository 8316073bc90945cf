/*
 * Defines the POST request that saves a call-test filter choice for a project, pairing the route's
 * ProjectId with folder, filter and test ids. IReturnVoid marks it as returning no response body.
 */
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Test
{
    [DataContract]
    [Api(Description = "Test service")]
    [Route("/ui/projects/{ProjectId}/tests/calltestfilters", "POST",
        Summary = "Save call test settings", Notes = "*test service notes*")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    public class CallTestFilterSettingsPostRequest : IRequestPost, IReturnVoid, IProjectSpecificDto, IRelatedTo<ZALNETIA.Common.Domain.Test>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        
        /// <summary>
        /// FolderId, FilterId and TestId are not in the route, so they come from the request body
        /// or the query string. As plain ints, any one that is omitted reads 0.
        /// </summary>
        [DataMember(Name = "FolderId", IsRequired = true)]
        public int FolderId { get; set; }

        [DataMember(Name = "FilterId", IsRequired = true)]
        public int FilterId { get; set; }

        [DataMember(Name = "TestId", IsRequired = true)]
        public int TestId { get; set; }
    }
}
