/*
 * Records one e-mail backup file for a department, with a private and a public file name, a
 * creation date and an active flag.
 */
using System;
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain.Attributes;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;
using ServiceStack.DataAnnotations;

namespace ZALNETIA.Common.Domain
{
	[OpenApiTag("Email Log")]
	[DataContract]
	public class EmailBackup : IEntity, IIdentifiableEntity, IIdentifiableEntity<int>, IDeptSpecificDomainEntity, IHasIsActive, IHasDateCreated
	{
		#region Fields
		[AutoIncrement, PrimaryKey]
		[AutoQueryable]
		[IntegerIdentifier]
		[NonAuditable]
		public int Id { get; set; }

		public int DeptId { get; set; }

		/// <summary>
		/// The private and public names are kept in separate fields, so one backup can carry two
		/// different names.
		/// </summary>
		public string PrivateFileName { get; set; }

		public string PublicFileName { get; set; }

		[DateTimeField(rules: DateRules.YearMonthDateMidnight)]
		public DateTime DateCreated { get; set; }

		public bool IsActive { get; set; }
		#endregion
	}
}
