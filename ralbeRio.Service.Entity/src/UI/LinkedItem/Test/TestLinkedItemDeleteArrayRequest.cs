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
    /// Removes several links of one test in one call. It is sent as POST to a removebatch path
    /// rather than as DELETE, so the link IDs travel in the body.
    /// </summary>
    [DataContract]
    [ApiAttribute(Description = @"LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/tests/{Id}/linkeditems/removebatch", "POST")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    public class TestLinkedItemDeleteArrayRequest : IRequestDto, IEntityIdSpecificDto<int>, IProjectSpecificDto, ISequentialDto, IReturnVoid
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
        /// An array of ints. The IDs of the links to delete
        /// </summary>
        [DataMember(Name = "LinkIds", IsRequired = true)]
        public int[] LinkIds { get; set; }


        /// <summary>
        /// Not required and not nullable, so a missing value reads as false.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }
}
