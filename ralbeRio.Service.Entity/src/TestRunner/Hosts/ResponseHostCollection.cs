/*
 * Reply envelope for the hosts GET, pairing collection metadata with a list of HostResponse items,
 * each holding a host ID and name.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.TestRunner.Hosts
{
	/// <summary>
	/// Both members are required data members, so with no hosts, Results has to be sent as an empty
	/// list rather than left out.
	/// </summary>
	[ApiAttribute]
	[DataContract]
	public class ResponseHostCollection : IResponseDto
	{
		/// <summary>
		/// An object containing collection information
		/// </summary>
		[DataMember(Name = "Metadata", IsRequired = true)]
		public CollectionResponseMetadata Metadata { get; set; }

		/// <summary>
		/// The list of hosts
		/// </summary>
		[DataMember(Name = "Results", IsRequired = true)]
        [System.ComponentModel.Description("An array of hosts")]
        public List<HostResponse> Results { get; set; }
    }
}
