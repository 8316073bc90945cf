using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.TestRunner.Hosts
{
	/// <summary>
	/// One host entry, with an ID and a display name.
	/// </summary>
	[ApiAttribute]
	[DataContract]
	public class HostResponse : IEntityIdSpecificDto<int>, IResponseDto
	{
		/// <summary> 
		/// Gets or sets the ID of the host
		/// </summary>
		[DataMember(Name = "Id")]
		[System.ComponentModel.Description("The ID of the host")]
        public int Id { get; set; }

		/// <summary> 
		/// Gets or sets the name of the host
		/// </summary>
		[DataMember(Name = "Name")]
		[System.ComponentModel.Description("The name of the host")]
        public string Name { get; set; }
    }
}
