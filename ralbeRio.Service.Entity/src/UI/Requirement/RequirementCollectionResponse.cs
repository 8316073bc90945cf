/*
 * Response body for the two requirement list requests: collection metadata plus a list of
 * requirement results.
 */
#region "Usings"

using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;

#endregion

namespace ralbeRio.Service.Entity.UI.Requirement
{
	#region "RequirementCollectionResponse"
	
	[DataContract]
	[ServiceStack.ServiceHost.Api]
	public class RequirementCollectionResponse : IResponseDto
	{
		[DataMember(Name = "Metadata")]
		public CollectionResponseMetadata Metadata { get; set; }

		/// <summary>
		/// The list has no initializer, so it stays null unless the service fills it.
		/// </summary>
		[DataMember(Name = "Results")]
		[Description("An array of requirements")]
		public List<RequirementResponseSingle> Results { get; set; }		
	}

	#endregion
}
