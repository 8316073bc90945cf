/*
 * Carries one row of the dbo.View_TestHosts view for OrmLite: a host's title and name, OS and
 * agent details, activity dates and status, joined user names, file and note counts, and a Guid
 * token.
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
  /// Maps the dbo.View_TestHosts view through OrmLite.
  /// </summary>
  [Alias("View_TestHosts")]
  [Schema("dbo")]
  public class ViewTestHost : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    /// <summary>
    /// Unlike most of these views, Id has no Alias here, so the view column itself must be named
    /// Id.
    /// </summary>
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }

    [Required]
    public int DeptId { get; set; }

    public string Title { get; set; }

    [NotUpdatableField]
    public string HostName { get; set; }

    public string Description { get; set; }

    public string HostConfiguration { get; set; }

    public string OS { get; set; }

    public string IsActive { get; set; }

    [Required]
    public DateTime DateOpened { get; set; }

    /// <summary>
    /// Compute keeps DateCreated out of OrmLite's INSERT and UPDATE statements, while DateOpened
    /// and LastActivityDate, though also required, are written like normal columns.
    /// </summary>
    [Compute]
    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateCreated { get; set; }

    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateUpdated { get; set; }

    [Required]
    public DateTime LastActivityDate { get; set; }

    [Required]
    public int CreateUserId { get; set; }

    [DoNotCopyToRecordset]
    [Required]
    public int UpdateUserId { get; set; }

    public int? AssigneeUserId { get; set; }

    public string LastActivityStatus { get; set; }

    public string AgentVersion { get; set; }

    [NotUpdatableField]
    public string OpenedByName { get; set; }

    [NotUpdatableField]
    public string AssignedToName { get; set; }

    [NotUpdatableField]
    public string UserName { get; set; }

    [NotUpdatableField]
    public string NotesDescription { get; set; }

    [NotUpdatableField]
    public int? NbrFiles { get; set; }

    [NotUpdatableField]
    public int? NbrNotes { get; set; }

    /// <summary>
    /// SecurityToken is a non-nullable Guid, so every row object holds a value; this class never
    /// generates or checks it.
    /// </summary>
    [Required]
    public Guid SecurityToken { get; set; }

    [NotUpdatableField]
    [Required]
    public int NbrTimesRun { get; set; }

    [NotUpdatableField]
    [Required]
    public int NbrLinkedTestConfigurations { get; set; }

    /// <summary>
    /// Agents and FormatVersion are free text with no format check in this class.
    /// </summary>
    public string Agents { get; set; }

    public string FormatVersion { get; set; }
  }
}
