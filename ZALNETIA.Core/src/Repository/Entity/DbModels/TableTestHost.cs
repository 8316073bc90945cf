/*
 * Maps one row of dbo.TestHosts through OrmLite attributes: Schema and Alias on the class pick the
 * table, and attributes on the properties mark the key, required and computed columns. A row holds
 * a host's department, name, OS, agent list, last activity, agent version, assignee, ten free-form
 * custom columns and a Guid token. It exposes its integer key through IIdentifiableEntity<int>.
 */
using System;
using ServiceStack.DataAnnotations;
using System.ComponentModel.DataAnnotations;
using ServiceStack.OrmLite;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
	[Schema("dbo")]
	[Alias("TestHosts")]
	public partial class TableTestHost
		: IDbEntity, ZALNETIA.Common.Contracts.IIdentifiableEntity<int>
	{

/// <summary>
/// The database assigns Id on insert, so the zero Id of an unsaved instance carries no meaning.
/// </summary>
[AutoIncrement]
[PrimaryKey]
[Alias("Id")]
[NotUpdatableField]
		public int Id { get; set; }

[Required]
		public int DeptId { get; set; }

[Required]
		public string HostName { get; set; }

		public string Description { get; set; }

		public string HostConfiguration { get; set; }

[Required]
		public string Agents { get; set; }

[Required]
		public string OS { get; set; }

[Required]
		public string IsActive { get; set; }

[DoNotCopyToRecordset]
[Required]
		public DateTime DateUpdated { get; set; }

/// <summary>
/// Compute marks DateCreated as database-computed, so OrmLite reads it but leaves it out of the
/// inserts and updates it writes.
/// </summary>
[Compute]
[DoNotCopyToRecordset]
[Required]
		public DateTime DateCreated { get; set; }

[Required]
		public int CreateUserId { get; set; }

[DoNotCopyToRecordset]
[Required]
		public int UpdateUserId { get; set; }

		public string Custom1 { get; set; }

		public string Custom2 { get; set; }

		public string Custom3 { get; set; }

		public string Custom4 { get; set; }

		public string Custom5 { get; set; }

		public string Custom6 { get; set; }

		public string Custom7 { get; set; }

		public string Custom8 { get; set; }

		public string Custom9 { get; set; }

		public string Custom10 { get; set; }

[Required]
		public Guid SecurityToken { get; set; }

		public DateTime? LastActivityDate { get; set; }

		public string LastActivityStatus { get; set; }

		public string AgentVersion { get; set; }

		public int? FormatVersion { get; set; }

		public int? AssigneeUserId { get; set; }

	}


}
