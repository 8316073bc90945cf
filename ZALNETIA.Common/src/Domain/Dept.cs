/*
 * Holds one department row with its company link, update stamps and display names, and carries at
 * most one nested DeptApp. The DeptApp property copies this Id into the nested object's DeptId on
 * every get and set. That way the nested record points at its parent even when Id is assigned
 * after the DeptApp is attached.
 */
using System;
using System.Runtime.Serialization;
using ZALNETIA.Common.Attributes;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Attributes;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Common.Extensions;
using ServiceStack.DataAnnotations;

namespace ZALNETIA.Common.Domain
{
	/// <summary>
	/// Dept is the model object representing the QAC Depts table in the QACDbServer database
	/// </summary>
	[OpenApiTag("Departments")]
	[DisplayProfile((int) EntityTypeEnum.Dept, (byte) ProfileSourcesEnum.Database)]
	[DataContract]
	public class Dept : IEntity, IIdentifiableEntity<int>, IHasDateCreated, IHasUpdateUser, IHasDateUpdated
	{
		/// <summary>
		/// Backing field for DeptApp. It is private and only reached through that property, so the
		/// DeptId copy below always runs.
		/// </summary>
		private DeptApp _deptApp;

		[AutoIncrement, PrimaryKey]
		[AutoQueryable]
		[IntegerIdentifier]
		[SortableIndex(1000)]
		public int Id { get; set; }

		[SortableIndex(9000)]
		[StringLength(StringLengthAttribute.MaxText)]
		public string DeptName { get; set; }

		[ForeignKey(typeof(Company), OnDelete="NO ACTION")] // required for automapping to services
		[QueryResults(filterType: QueryFilterType.Automatic, associatedSourceColumns: "CompanyName")]
		public int CompanyId { get; set; }

		[SortableIndex(900)]
		[QueryResults(filterType: QueryFilterType.Automatic, associatedSourceColumns: "UserName")]
		public int UpdateUserId { get; set; }

		[DateTimeField(rules: DateRules.YearMonthDateMidnight)]
		public DateTime DateCreated { get; set; }

		[SortableIndex(910)]
		public DateTime DateUpdated { get; set; }

		// External
		public string OwnerName { get; set; }

		// External
		public string CompanyName { get; set; }

		public int? PageSize { get; set; }

		// External
		public string UserName { get; set; }

		#region Nested Objects

		public DeptApp DeptApp
		{
			get
			{
				// Re-stamps DeptId on every read because Id may have changed since the set. For
				// example, attaching a DeptApp while Id is 0 and then loading Id 12 yields DeptId
				// 12 on the next get. A null DeptApp is returned unchanged.
				if (_deptApp != null)
					_deptApp.DeptId = Id;
				return _deptApp;
			}
			set
			{
				// Assign first, then stamp, so a null value is stored without being touched.
				_deptApp = value;
				if (_deptApp != null)
					_deptApp.DeptId = Id;
			}
		}
		#endregion

	}
}
