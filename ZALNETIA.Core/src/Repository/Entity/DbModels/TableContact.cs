/*
 * Maps each row of dbo.Contacts to an OrmLite entity keyed by ContactId, holding contact details,
 * an optional owner, assignee and folder, escalation state and ten custom text columns. Unlike the
 * other entities here, its audit columns DateCreated, DateUpdated and UpdateUserId are nullable
 * and not marked Required, so a row read back may carry null in them.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
  /// <summary>
  /// Maps the dbo.Contacts table through OrmLite.
  /// </summary>
  [Alias("Contacts")]
  [Schema("dbo")]
  public class TableContact : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    /// <summary>
    /// AutoIncrement leaves ContactId to the database, so OrmLite omits it from inserts.
    /// </summary>
    [Alias("ContactId")]
    [AutoIncrement]
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }

    public string AppCode { get; set; }

    public string ContactPerson { get; set; }

    public string Email { get; set; }

    public string Title { get; set; }

    public string WorkPhone { get; set; }

    public string HomePhone { get; set; }

    public string CellPhone { get; set; }

    public string OtherPhone { get; set; }

    public string Pager { get; set; }

    public string Fax { get; set; }

    public string Website { get; set; }

    public string ContactType { get; set; }

    public string Description { get; set; }

    /// <summary>
    /// Both contact dates are nullable, so an unknown date is stored as null rather than
    /// DateTime.MinValue.
    /// </summary>
    public DateTime? Date1stContact { get; set; }

    public DateTime? DateCallBack { get; set; }

    /// <summary>
    /// AssigneeUserId and OwnerUserId are nullable here, whereas TableBug requires both.
    /// </summary>
    public int? AssigneeUserId { get; set; }

    public int? OwnerUserId { get; set; }

    public string PrimaryAddress { get; set; }

    public int? FolderId { get; set; }

    public int? ImportId { get; set; }

    public string OutlookId { get; set; }

    /// <summary>
    /// Compute still keeps DateCreated out of OrmLite inserts and updates even though the property
    /// is nullable.
    /// </summary>
    [Compute]
    [DoNotCopyToRecordset]
    public DateTime? DateCreated { get; set; }

    [DoNotCopyToRecordset]
    public DateTime? DateUpdated { get; set; }

    [DoNotCopyToRecordset]
    public int? UpdateUserId { get; set; }

    public DateTime? DateLastEscalated { get; set; }

    public int? LastEscalationRuleId { get; set; }

    public int? ProjId { get; set; }

    public string Status { get; set; }

    public string FormatVersion { get; set; }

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
  }
}
