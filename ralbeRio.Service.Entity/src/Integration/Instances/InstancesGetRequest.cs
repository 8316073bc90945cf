/*
 * Request DTO for GET /integration/instances, answered with a ResponseInstancesFullCollection.
 */
#region Using

using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

#endregion

namespace ralbeRio.Service.Entity.Integration.Instances
{
	/// <summary>
	/// Type is an optional query parameter and stays null when the caller omits it.
	/// </summary>
	[DataContract]
    [Api]
	[Route("/integration/instances", "GET", Summary = "Returns a list of instances", Notes = "Returns only the instances to which the user has access.")]
	public class InstancesGetRequest : IRequestDto, IReturn<ResponseInstancesFullCollection>
	{
		/// <summary>
		/// Type
		/// </summary>
		[DataMember(Name = "Type")]
		[ApiMember(Name = "Type", Description = "The type of the instances", ParameterType = "query")]
		public string Type { get; set; }
	}
}
