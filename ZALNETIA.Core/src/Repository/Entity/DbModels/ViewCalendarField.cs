/*
 * Maps rows of the view dbo.View_CalendarFields for OrmLite, with Id read from the CalendarFieldId
 * column. CalendarId is a Required Int32, and ColName, ColCaption and IsDisplayed are Required
 * strings.
 */
using System;
using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using RequiredAttribute = System.ComponentModel.DataAnnotations.RequiredAttribute;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
  [Schema("dbo")]
  [Alias("View_CalendarFields")]
  public class ViewCalendarField : IDbEntity, IHasId<Int32>, IIdentifiableEntity<Int32>
  {
    [Alias("CalendarFieldId")]
    [NotUpdatableField]
    [Required]
    [PrimaryKey]
    public Int32 Id { get; set; }

    [Required]
    public Int32 CalendarId { get; set; }

    [Required]
    public String ColName { get; set; }

    [Required]
    public String ColCaption { get; set; }

    [Required]
    public String IsDisplayed { get; set; }

    /// <summary>
    /// Here DateCreated, DateUpdated and UpdateUserId are nullable and not Required, unlike in
    /// ViewBulletin and ViewCalendarDelegation, so each can load as null. DateCreated is still
    /// Compute, so OrmLite reads it but leaves it out of the inserts and updates it generates.
    /// </summary>
    [Compute]
    [DoNotCopyToRecordset]
    public DateTime? DateCreated { get; set; }

    [DoNotCopyToRecordset]
    public DateTime? DateUpdated { get; set; }

    [DoNotCopyToRecordset]
    public Int32? UpdateUserId { get; set; }

    [NotUpdatableField]
    public String UserName { get; set; }
  }
}
