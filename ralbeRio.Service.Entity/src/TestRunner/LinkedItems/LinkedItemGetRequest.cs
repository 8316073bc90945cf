/*
 * Request DTO for a GET of the links of one item, where the item is addressed by project, entity
 * code and numeric ID, all taken from the path. The reply is a ResponseLinkedItemCollection.
 * Unlike the test run result and audit requests, it has no EntityCodeSpecificRequest attribute;
 * the entity code is instead a string path segment chosen per call.
 */
using ZALNETIA.Common.Constants;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.TestRunner.LinkedItems
{
	[ApiAttribute]
	[DataContract]
	[Route("/projects/{ProjectId}/entity/{EntityCode}/{Id}/linkeditems", "GET", Summary = "Returns the list of links of the specified item", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for the entity (Defects, Tests and so on) that contains the link.")]
    public class LinkedItemGetRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturn<ResponseLinkedItemCollection>
    {
		/// <summary>
		/// A free string rather than one of the EntityCode constants, so any value in this path
		/// segment binds to it.
		/// </summary>
		[ApiMember(Name = "EntityCode", ParameterType = "path", IsRequired = true, Description = "The entity code of the item that has the link")]
		[DataMember(Name = "EntityCode", IsRequired = true)]
        public string EntityCode { get; set; }

		/// <summary>
		/// Implements IEntityIdSpecificDto&lt;int&gt; and names the item that holds the links, not
		/// any single link.
		/// </summary>
		[ApiMember(Name = "Id", ParameterType = "path", IsRequired = true, Description = "	The ID of the item whose links you want to get")]
		[DataMember(Name = "Id", IsRequired = true)]
        public int Id { get; set; }

		[ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true, Description = "The ID of the project to which the item belongs")]
		[DataMember(Name = "ProjectId", IsRequired = true)]
		public int ProjectId { get; set; }
		}
}
