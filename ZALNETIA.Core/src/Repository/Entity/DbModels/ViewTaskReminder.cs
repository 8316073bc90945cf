/*
 * Holds one row of the task-reminder view for OrmLite reads: a task key, a user id with that
 * user's email, an application code and a notification flag stored as text.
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
  /// Maps the dbo.View_TaskReminders view through OrmLite.
  /// </summary>
  [Alias("View_TaskReminders")]
  [Schema("dbo")]
  public class ViewTaskReminder : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    /// <summary>
    /// The view's key column is TaskId, and Alias exposes it as Id, so a query on Id == 7 is sent
    /// as TaskId = 7.
    /// </summary>
    [Alias("TaskId")]
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }

    public string IsNotified { get; set; }

    public string AppCode { get; set; }

    public int UserId { get; set; }

    public string Email { get; set; }
  }
}
