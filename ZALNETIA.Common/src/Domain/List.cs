/*
 * Holds one item of a user-defined list as a ServiceStack data model. ListTypeCode, ListManagerId,
 * ProjId, GroupId and GroupType place the item, and Title, StatusCode and Field1 to Field35 carry
 * its values. Those value properties are the only ones without the NonAuditable mark; every other
 * property has it. The External region groups names and counts tied to the item, such as its
 * opener's name, e-mail and company and its numbers of files, notes and events.
 */
using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Attributes;
using ZALNETIA.Common.Domain.Interface;
using ServiceStack.DataAnnotations;

namespace ZALNETIA.Common.Domain
{
	/// <summary>
	/// List is the model object representing the Lists table: one item of a user-defined list of
	/// type ListTypeCode (the list manager entry ListManagerId). Field1 to Field35 hold the list's
	/// own columns as text; Custom1 to Custom90 come from the base. CreateUserId is the OpenedBy
	/// column.
	/// </summary>
	[OpenApiTag("Lists")]
	public class List : CustomSpecificDomainEntityBase, IEntity, IIdentifiableEntity<int>, IHasTitle, IHasStatusCode, IHasCreator,
		IHasDateCreated, IHasDateOpened, IHasDateUpdated, IHasUpdateUser
	{
		/// <summary>
		/// AutoIncrement with PrimaryKey lets the database assign Id on insert, so a newly built
		/// item reads 0 here until a value is set.
		/// </summary>
		[NonAuditable]
		[AutoIncrement, PrimaryKey]
		[AutoQueryable]
		[IntegerIdentifier]
		public int Id { get; set; }

		[NonAuditable]
		public string ListTypeCode { get; set; }

		/// <summary>
		/// ListManagerId and ProjId are nullable, so an item may have no manager entry or project;
		/// GroupId below is a plain int and reads 0 when unset.
		/// </summary>
		[NonAuditable]
		public int? ListManagerId { get; set; }

		[NonAuditable]
		public int? ProjId { get; set; }

		[NonAuditable]
		public int GroupId { get; set; }

		[NonAuditable]
		public string GroupType { get; set; }

		public string Title { get; set; }

		public string StatusCode { get; set; }

		public string Field1 { get; set; }

		public string Field2 { get; set; }

		public string Field3 { get; set; }

		public string Field4 { get; set; }

		public string Field5 { get; set; }

		public string Field6 { get; set; }

		public string Field7 { get; set; }

		public string Field8 { get; set; }

		public string Field9 { get; set; }

		public string Field10 { get; set; }

		public string Field11 { get; set; }

		public string Field12 { get; set; }

		public string Field13 { get; set; }

		public string Field14 { get; set; }

		public string Field15 { get; set; }

		public string Field16 { get; set; }

		public string Field17 { get; set; }

		public string Field18 { get; set; }

		public string Field19 { get; set; }

		public string Field20 { get; set; }

		public string Field21 { get; set; }

		public string Field22 { get; set; }

		public string Field23 { get; set; }

		public string Field24 { get; set; }

		public string Field25 { get; set; }

		public string Field26 { get; set; }

		public string Field27 { get; set; }

		public string Field28 { get; set; }

		public string Field29 { get; set; }

		public string Field30 { get; set; }

		public string Field31 { get; set; }

		public string Field32 { get; set; }

		public string Field33 { get; set; }

		public string Field34 { get; set; }

		public string Field35 { get; set; }

		/// <summary>
		/// IsNewList is a string, not a bool, so any flag test on it is a text comparison.
		/// </summary>
		[NonAuditable]
		public string IsNewList { get; set; }

		[NonAuditable]
		public int? OriginalId { get; set; }

		[NonAuditable]
		public int? ImportId { get; set; }

		[NonAuditable]
		public int CreateUserId { get; set; }

		/// <summary>
		/// The three dates are non-nullable, so an item whose dates were never set carries
		/// DateTime.MinValue rather than null.
		/// </summary>
		[NonAuditable]
		public DateTime DateOpened { get; set; }

		[NonAuditable]
		public DateTime DateCreated { get; set; }

		[NonAuditable]
		public DateTime DateUpdated { get; set; }

		[NonAuditable]
		public int UpdateUserId { get; set; }

		#region External

		[NonAuditable]
		public string UserName { get; set; }

		[NonAuditable]
		public string ProjectName { get; set; }

		[NonAuditable]
		public string NotesDescription { get; set; }

		[NonAuditable]
		public int NbrFiles { get; set; }

		[NonAuditable]
		public int NbrNotes { get; set; }

		[NonAuditable]
		public int NbrEvents { get; set; }

		[NonAuditable]
		public string OpenedByName { get; set; }

		[NonAuditable]
		public string OpenedByEmail { get; set; }

		[NonAuditable]
		public string OpenedByCompany { get; set; }

		#endregion
	}
}
