/*
 * One entry of the types list, made of two optional string members.
 */
#region Using

using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.ComponentModel;

#endregion

namespace ralbeRio.Service.Entity.Integration.Types
{
	/// <summary>
	/// Serialized through DataContract as Name and Logo. Neither is marked required, so either may
	/// be null.
	/// </summary>
	[DataContract]
    [Api]
	public class TypesResponse : IResponseDto
	{
		/// <summary>
		/// Name
		/// </summary>
		[DataMember(Name = "Name")]
		[Description("The name of the type")]
		public string Name { get; set; }

		/// <summary>
		/// Logo
		/// </summary>
		[DataMember(Name = "Logo")]
		[Description("The logotype of the type")]
		public string Logo { get; set; }
	}
}
