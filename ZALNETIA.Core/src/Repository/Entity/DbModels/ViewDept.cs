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
  /// Maps the dbo.View_Depts view through OrmLite; the Alias and Schema attributes must match the
  /// database view name, or generated SQL targets a missing object. Id is mapped to the DeptId
  /// column, so queries by Id filter on DeptId. Joined columns such as UserName and CompanyName are
  /// marked not updatable because they come from other tables rather than the department row.
  /// </summary>
  [Alias("View_Depts")]
  [Schema("dbo")]
  public class ViewDept : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    /// <summary>
    /// Identity primary key of the department record.
    /// </summary>
    [Alias("DeptId")]
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }

    /// <summary>
    /// Foreign key to the company to which the department belongs.
    /// </summary>
    [Required]
    public int CompanyId { get; set; }

    /// <summary>
    /// Department name.
    /// </summary>
    [Required]
    public string DeptName { get; set; }

    /// <summary>
    /// This is the foreign key reference to the associated UsersACL record which 
    /// made the last data update on this tracker record.  This field is set automatically.
    /// </summary>
    [DoNotCopyToRecordset]
    [Required]
    public int UpdateUserId { get; set; }

    /// <summary>
    /// This is the date stamp reference to the date this record was created.
    /// </summary>
    [ComputeAttribute]
    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateCreated { get; set; }

    /// <summary>
    /// This is the date stamp reference to the date this record was last updated.
    /// It is normally set in the Data Layer, but if the stored proc does not perform that it
    /// can be set in the json "set" command object.
    /// </summary>
    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateUpdated { get; set; }

    /// <summary>
    /// Indicates the number of lines per page to display on a paginated form.  Set to zero to 
    /// display all records on a single page and paginate with the scroll bar.
    /// </summary>
    public int? PageSize { get; set; }

    /// <summary>
    /// User name of the user that updated this record
    /// </summary>
    [NotUpdatableField]
    public string UserName { get; set; }

    /// <summary>
    /// Company name for the company that owns this department
    /// </summary>
    [NotUpdatableField]
    [Required]
    public string CompanyName { get; set; }


  }
}
