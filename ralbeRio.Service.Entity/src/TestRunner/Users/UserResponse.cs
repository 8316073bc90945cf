using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.TestRunner.Users
{
	/// <summary>
	/// One user entry, with an ID and a display name.
	/// </summary>
	[ApiAttribute]
	[DataContract]
	public class UserResponse : IEntityIdSpecificDto<int>, IResponseDto
	{
		/// <summary> 
		/// Gets or sets the ID of the user
		/// </summary>
		[DataMember(Name = "Id")]
		[System.ComponentModel.Description("The ID of the user")]
        public int Id { get; set; }

		/// <summary> 
		/// Gets or sets the name of the user
		/// </summary>
		[DataMember(Name = "Name")]
		[System.ComponentModel.Description("The name of the user")]
        public string Name { get; set; }
    }
}
