/*
 * Response envelope for the test runner field list. Collection metadata travels in Metadata, and
 * the field descriptions, each a TestFieldResponse with name, caption, width, editability and
 * type, travel in Results.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.TestRunner.Fields
{
	/// <summary>
	/// Both members are required data members, so a deserializer that enforces IsRequired expects
	/// Results to be present even when there are no fields.
	/// </summary>
	[ApiAttribute]
	[DataContract]
	public class ResponseTestFieldCollection : IResponseDto
	{
		/// <summary>
		/// An object containing collection information
		/// </summary>
		[DataMember(Name = "Metadata", IsRequired = true)]
		public CollectionResponseMetadata Metadata { get; set; }

		/// <summary>
		/// The list of fields
		/// </summary>
		[DataMember(Name = "Results", IsRequired = true)]
        [System.ComponentModel.Description("An array of fields")]
        public List<TestFieldResponse> Results { get; set; }
    }
}
