/*
 * Response body that pairs collection metadata with a list of test steps; the get-all and
 * add-collection step requests declare it as their return type.
 */
namespace ralbeRio.Service.Entity.UI.TestStep
{
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Runtime.Serialization;
	using ralbeRio.Service.Entity.Common;
	using ralbeRio.Service.Entity.Common.Interfaces;
	using ServiceStack.ServiceHost;

	[DataContract]
	[Api]
	public class TestStepCollectionResponse : IResponseDto
	{
		[DataMember(Name = "Metadata")]
		public CollectionResponseMetadata Metadata { get; set; }

		[DataMember(Name = "Results")]
		[Description("An array of test steps")]
		public List<TestStepResponseSingle> Results { get; set; }
	}
}
