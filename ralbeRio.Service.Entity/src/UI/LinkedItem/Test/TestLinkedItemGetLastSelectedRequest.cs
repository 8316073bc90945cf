/*
 * Reads back the linked-item choices last stored for tests in a project. Only ProjectId is sent,
 * taken from the path, and the reply is a LastSelectedLinkedItemResponse.
 */
using ServiceStack;
using ServiceStack.ServiceHost;

using ZALNETIA.Common.Constants;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.Common.Attributes;

namespace ralbeRio.Service.Entity.UI.LinkedItem.Test
{
    /// <summary>
    /// Shares its URL with TestLinkedItemPostLastSelectedRequest; the GET verb here and POST there
    /// are what route the two apart.
    /// </summary>
    [DataContract]
    [ApiAttribute(Description = @"LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/tests/lastselectedlinkeditem", "GET")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    public class TestLinkedItemGetLastSelectedRequest : IRequestDto, IProjectSpecificDto, IReturn<LastSelectedLinkedItemResponse>
    {
        /// <summary>
        /// The ID of the project to which the test belongs
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the test belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
