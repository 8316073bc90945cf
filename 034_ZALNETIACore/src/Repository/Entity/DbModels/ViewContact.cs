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
  /// Maps the dbo.View_Contacts view through OrmLite.
  /// </summary>
  [Alias("View_Contacts")]
  [Schema("dbo")]
  public class ViewContact : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    [Alias("ContactId")]
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }

    public string AppCode { get; set; }

    public string ContactPerson { get; set; }

    [NotUpdatableField]
    public string CompanyName { get; set; }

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

    public DateTime? Date1stContact { get; set; }

    public DateTime? DateCallBack { get; set; }

    public int? AssigneeUserId { get; set; }

    public int? OwnerUserId { get; set; }

    public string PrimaryAddress { get; set; }

    public int? FolderId { get; set; }

    public int? ImportId { get; set; }

    public string OutlookId { get; set; }

    [Compute]
    [DoNotCopyToRecordset]
    public DateTime? DateCreated { get; set; }

    [DoNotCopyToRecordset]
    public DateTime? DateUpdated { get; set; }

    [DoNotCopyToRecordset]
    public int? UpdateUserId { get; set; }

    [NotUpdatableField]
    public string UserName { get; set; }

    [NotUpdatableField]
    public string AssignedToName { get; set; }

    [NotUpdatableField]
    public string OwnerName { get; set; }

    [NotUpdatableField]
    public string NotesDescription { get; set; }

    [NotUpdatableField]
    [Required]
    public int NbrFiles { get; set; }

    [NotUpdatableField]
    [Required]
    public int NbrFilesNotSecured { get; set; }

    [NotUpdatableField]
    [Required]
    public int NbrNotes { get; set; }

    [NotUpdatableField]
    [Required]
    public int NbrEvents { get; set; }

    [NotUpdatableField]
    [Required]
    public int NbrAddresses { get; set; }

    [NotUpdatableField]
    public string FolderName { get; set; }

    [NotUpdatableField]
    public string FolderIsActive { get; set; }

    [NotUpdatableField]
    [Required]
    public int NbrEscalations { get; set; }

    public DateTime? DateLastEscalated { get; set; }

    public int? LastEscalationRuleId { get; set; }

    [NotUpdatableField]
    public string LastEscalationRule { get; set; }

    public int? ProjId { get; set; }

    public string Status { get; set; }
  }
}
