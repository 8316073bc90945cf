using System.Runtime.Serialization;
using ZALNETIA.Common.Attributes;
using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Common.Domain
{
	/// <summary>
	/// UserSavedField is a model object representing the UserSavedFields table in the QAMaster database
	/// </summary>
	[OpenApiTag("Users")]
	[DataContract]
	public class UserSavedField : IEntity
	{
		/// <summary>
		/// A saved column name with its display width.
		/// </summary>
		public string Name { get; set; }
		public int Width { get; set; }
	}
}
