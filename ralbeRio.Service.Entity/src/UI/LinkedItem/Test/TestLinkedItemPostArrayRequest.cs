/*
 * Asks to create several links on one test in a single POST. The route supplies ProjectId and the
 * test Id, and the body carries one LinkedItemPostBody per link to add. It is tagged with the Test
 * entity code and declares a LinkedItemResponse as its result.
 */
using ServiceStack;
using ServiceStack.ServiceHost;

using ZALNETIA.Common.Constants;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.UI.LinkedItem.Common;

namespace ralbeRio.Service.Entity.UI.LinkedItem.Test
{
    /// <summary>
    /// The batch suffix keeps this route apart from the single-link POST on /linkeditems.
    /// </summary>
    [DataContract]
    [ApiAttribute(Description = @"LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/tests/{Id}/linkeditems/batch", "POST", 
        Summary = @"Creates a new link",
        Notes = @"The project with the specified ID must exist. The test with the specified ID must exist. The authenticating user must have the Update privilege for the tests to which the link will be added")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    public class TestLinkedItemPostArrayRequest : IRequestDto, ISequentialDto, IEntityIdSpecificDto<int>, IProjectSpecificDto, IReturn<LinkedItemResponse>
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
        /// Read from the query string and false when omitted.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }


        /// <summary>
        /// Unlike the path IDs, Items is not marked required in the contract.
        /// </summary>
        [DataMember(Name = "Items")]
        public LinkedItemPostBody[] Items { get; set; }
    }
}
