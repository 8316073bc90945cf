/*
 * Holds the same members and column aliases as ViewFastEditAudit but reads View_FastEditAuditsNew.
 * The two classes share no base type, so each must be kept in line with its own view separately.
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
  /// Maps the dbo.View_FastEditAuditsNew view through OrmLite.
  /// </summary>
  [Alias("View_FastEditAuditsNew")]
  [Schema("dbo")]
  public class ViewFastEditAuditsNew : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    /// <summary>
    /// Id reads the FastEditAuditId column through the alias, so a lookup by Id filters on that
    /// column in this view.
    /// </summary>
    [Alias("FastEditAuditId")]
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }

    public string FastEditFeature { get; set; }

    public string EntityCode { get; set; }

    public string Title { get; set; }

    public int SourceId { get; set; }

    public int DestinationId { get; set; }

    public int SourceProjId { get; set; }

    public int DestinationProjId { get; set; }

    public int UpdateUserId { get; set; }

    public DateTime DateCreated { get; set; }

    /// <summary>
    /// As in ViewFastEditAudit, only the folder ids are nullable; the record and project ids are
    /// always present.
    /// </summary>
    public int? SourceFolderId { get; set; }

    public int? DestinationFolderId { get; set; }

    public string UserName { get; set; }

    public string SourceProject { get; set; }

    public string DestinationProject { get; set; }

    public string SourceFolder { get; set; }

    public string DestinationFolder { get; set; }
  }
}
