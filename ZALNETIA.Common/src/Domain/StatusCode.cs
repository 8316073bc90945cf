using ZALNETIA.Common.Contracts;
using ServiceStack.DataAnnotations;

namespace ZALNETIA.Common.Domain
{
	/// <summary>
	/// A status code of an entity code; the StatusCode columns of entities (up to 16 characters)
	/// refer to it.
	/// </summary>
	public class StatusCode : IEntity
	{
		[PrimaryKey]
		[StringLength(16)]
		public string Code { get; set; }

		public string EntityCode { get; set; }
	}
}
