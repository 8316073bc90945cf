/*
 * Maps rows of dbo.Addresses for OrmLite. Each row has an auto-incremented int key stored in the
 * AddressId column, a required FKId, EntityCode, Seq and AddressTypeCode, optional address line
 * and location fields, and audit columns.
 */
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;
using System;
using System.ComponentModel.DataAnnotations;
using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
  [Schema("dbo")]
  [Alias("Addresses")]
  public class TableAddress : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    /// <summary>
    /// Gets or sets the id.
    /// </summary>
    /// <value>The id.</value>
    [Alias("AddressId")]
    [AutoIncrement]
    [NotUpdatableField]
    [PrimaryKey]
    public int Id { get; set; }

    [Required]
    public int FKId { get; set; }

    [Required]
    public string EntityCode { get; set; }

    [Required]
    public int Seq { get; set; }

    [Required]
    public string AddressTypeCode { get; set; }

    public string Address1 { get; set; }

    public string Address2 { get; set; }

    public string Address3 { get; set; }

    public string City { get; set; }

    public string State { get; set; }

    public string PostalCode { get; set; }

    public string Country { get; set; }

    /// <summary>
    /// OrmLite's Compute marker leaves this column out of inserts and updates, so the value comes
    /// from the database. It is nullable here, unlike the non-nullable DateCreated in TableAlert.
    /// </summary>
    [Compute]
    [DoNotCopyToRecordset]
    public DateTime? DateCreated { get; set; }

    [DoNotCopyToRecordset]
    public DateTime? DateUpdated { get; set; }

    [Required]
    [DoNotCopyToRecordset]
    public int UpdateUserId { get; set; }
  }
}
