using ZALNETIA.Common.Contracts;
using ServiceStack.DataAnnotations;

namespace ZALNETIA.Common.Domain
{
	/// <summary>
	/// One condition line of a Filter, in Seq order: FieldName Condition Value, joined to the next
	/// line by AndOr, with optional parentheses.
	/// </summary>
	[OpenApiTag("Filters")]
	public class FilterItem : IEntity, IIdentifiableEntity<int>
	{
		[AutoIncrement, PrimaryKey]
		public int Id { get; set; }

		public int FilterId { get; set; }

		public int Seq { get; set; }

		public string Caption { get; set; }

		public string FieldName { get; set; }

		public string Condition { get; set; }

		public string Value { get; set; }

		public string AndOr { get; set; }

		public string ParenthesisBegin { get; set; }

		public string ParenthesisEnd { get; set; }

		public string AltXEntitySQL { get; set; }

		public string AltXEntitySQLCondition { get; set; }
	}
}
