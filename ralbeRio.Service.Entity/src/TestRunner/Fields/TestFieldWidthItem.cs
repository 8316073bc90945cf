using System.Runtime.Serialization;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.TestRunner.Fields
{
	/// <summary>
	/// Pairs a field name with a width. TestFieldPostRequest here takes plain names, not these
	/// items.
	/// </summary>
	[ApiAttribute]
	[DataContract]
    public class TestFieldWidthItem
    {
		/// <summary>
		/// Gets or sets the name of the field
		/// </summary>
		[DataMember(Name = "FieldName")]
		[System.ComponentModel.Description("The name of field")]
        public string FieldName { get; set; }

		/// <summary>
		/// Gets or sets the width of the field
		/// </summary>
		[DataMember(Name = "Width")]
		[System.ComponentModel.Description("The width of field")]
        public int Width { get; set; }
    }
}
