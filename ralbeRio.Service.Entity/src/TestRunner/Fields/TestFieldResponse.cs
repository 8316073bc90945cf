using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.TestRunner.Fields
{
	/// <summary>
	/// One column in the runner's layout. Editable tells the client whether it may change the
	/// value.
	/// </summary>
	[ApiAttribute]
	[DataContract]
	public class TestFieldResponse : IResponseDto
	{
		/// <summary> 
		/// Gets or sets the name of the field
		/// </summary>
		[DataMember(Name = "Name")]
		[System.ComponentModel.Description("The name of the field")]
        public string Name { get; set; }

		/// <summary> 
		/// Gets or sets the caption of the field
		/// </summary>
		[DataMember(Name = "Caption")]
		[System.ComponentModel.Description("The caption of the field")]
        public string Caption { get; set; }

		/// <summary> 
		/// Gets or sets the width of the field
		/// </summary>
		[DataMember(Name = "Width")]
		[System.ComponentModel.Description("The width of the field")]
        public int Width { get; set; }

		/// <summary> 
		/// Gets or sets whether the field is editable
		/// </summary>
		[DataMember(Name = "Editable")]
		[System.ComponentModel.Description("Specifies whether the field is editable")]
        public bool Editable { get; set; }

		/// <summary> 
		/// Gets or sets the type of the field
		/// </summary>
		[DataMember(Name = "Type")]
		[System.ComponentModel.Description("The Type of the field")]
        public string Type { get; set; }
    }
}
