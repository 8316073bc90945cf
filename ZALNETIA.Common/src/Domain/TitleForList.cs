/*
 * Holds up to seven string values for one list type in a department, with the date and user of the
 * last update.
 */
using System;
using System.Runtime.Serialization;
using ZALNETIA.Common.Attributes;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain.Attributes;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;
using ServiceStack.DataAnnotations;

namespace ZALNETIA.Common.Domain
{
	[OpenApiTag("Lists")]
	[DataContract]
	public class TitleForList : IEntity, IIdentifiableEntity<int>, IHasDateUpdated, IHasUpdateUser
	{
		/// <summary>
		/// Has only an auto-increment key; unlike most entities here, Id is not marked
		/// AutoQueryable or IntegerIdentifier.
		/// </summary>
		[AutoIncrement, PrimaryKey]
		public int Id { get; set; }

		public string ListTypeCode { get; set; }

		[ForeignKey(typeof(Dept), OnDelete="NO ACTION")] // required for automapping to services
		public int DeptId { get; set; }

		public string Value1 { get; set; }
		public string Value2 { get; set; }
		public string Value3 { get; set; }
		public string Value4 { get; set; }
		public string Value5 { get; set; }
		public string Value6 { get; set; }
		public string Value7 { get; set; }

		/// <summary>
		/// Carries the YearMonthDateMidnight rule, while UpdateUserId below has no query mapping to
		/// UserName.
		/// </summary>
		[DateTimeField(rules: DateRules.YearMonthDateMidnight)]
		public DateTime DateUpdated { get; set; }
		public int UpdateUserId { get; set; }

		// External
		public string UserName { get; set; }
	}

}
