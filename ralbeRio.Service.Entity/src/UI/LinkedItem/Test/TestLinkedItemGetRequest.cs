using ServiceStack;
using ServiceStack.ServiceHost;

using ZALNETIA.Common.Constants;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.Common.Attributes;

namespace ralbeRio.Service.Entity.UI.LinkedItem.Test
{
    /// <summary>
    /// Returns the links of one test as a paged collection, optionally filtered.
    /// </summary>
    [DataContract]
    [ApiAttribute(Description = @"LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/tests/{Id}/linkeditems", "GET",
        Summary = @"Returns the list of links of the specified test",
        Notes = @"The project with the specified ID must exist. The test with the specified ID must exist. The authenticating user must have the Read privilege for the Tests that contains the link.")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    public class TestLinkedItemGetRequest : IRequestDto, IEntityIdSpecificDto<int>, IProjectSpecificDto, IReturn<ResponseLinkedItemCollection>
    {
        /// <summary>
        /// The ID of the project to which the test belongs
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the test belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// The ID of the test whose links you want to get
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the test whose links you want to get", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// The number of links to skip before counting the links to return
        /// </summary>
        [DataMember(Name = "Offset")]
        [ApiMember(Name = "Offset", Description = "The number of links to skip before counting the links to return", ParameterType = "query")]
        public int? Offset { get; set; }

        /// <summary>
        /// The maximum number of links to return
        /// </summary>
        [DataMember(Name = "Limit")]
        [ApiMember(Name = "Limit", Description = "The maximum number of links to return", ParameterType = "query")]
        public int? Limit { get; set; }

        /// <summary>
        /// The filter expression to apply to the returned links
        /// </summary>
        [DataMember(Name = "Filter")]
        [ApiMember(Name = "Filter", Description = "Filters description", ParameterType = "query")]
        public string Filter { get; set; }
    }
}
