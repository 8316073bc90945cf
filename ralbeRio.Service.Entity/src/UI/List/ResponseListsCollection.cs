/*
 * Carries a collection of ListDataResponse items under Results together with a
 * CollectionResponseMetadata object under Metadata, both marked required in the data contract.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.List
{
	[DataContract]
	[Api]
	
    public class ResponseListsCollection : IResponseDto
    {
		[DataMember(Name = "Metadata", IsRequired = true)]
		public CollectionResponseMetadata Metadata { get; set; }		


		[DataMember(Name = "Results", IsRequired = true)]
		[Description("An array of Lists")]
		public List<ListDataResponse> Results { get; set; }
	}
}
