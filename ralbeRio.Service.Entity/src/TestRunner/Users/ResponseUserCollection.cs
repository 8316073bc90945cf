/*
 * Reply envelope for the project users GET, pairing collection metadata with a list of
 * UserResponse items, each holding a user ID and name.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.TestRunner.Users
{
	/// <summary>
	/// Both members are required data members, so a project with no users still needs Results
	/// present as an empty list.
	/// </summary>
	[ApiAttribute]
	[DataContract]
	public class ResponseUserCollection : IResponseDto
	{
		/// <summary>
		/// An object containing collection information
		/// </summary>
		[DataMember(Name = "Metadata", IsRequired = true)]
		public CollectionResponseMetadata Metadata { get; set; }

		/// <summary>
		/// The list of users
		/// </summary>
		[DataMember(Name = "Results", IsRequired = true)]
        [System.ComponentModel.Description("An array of users")]
        public List<UserResponse> Results { get; set; }
    }
}
