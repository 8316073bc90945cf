namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    using System;
    using Attributes;
    using System.ComponentModel.DataAnnotations;
    using Interfaces;
    using ServiceStack.DataAnnotations;
    using ServiceStack.DesignPatterns.Model;
    using ServiceStack.OrmLite;

    /// <summary>
    /// Row of the dashboards table in the dbo schema; the alias, not the class name, sets the table
    /// that OrmLite queries.
    /// </summary>
    [Alias("udbDashboards")]
    [Schema("dbo")]
    public class TableUdbDashboard :

        // ReSharper disable once UnusedMember.Global
        IDbEntity,
        IHasId<Guid>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TableUdbDashboard"/> class.
        /// </summary>
        public TableUdbDashboard()
        {
        }

        /// <summary>
        /// Gets or sets the Id of Dashboard.
        /// </summary>
        [Alias(FieldNames.Id)]
        [NotUpdatableField]
        [Required]
        [PrimaryKey]
        public Guid Id { get; set; }

        /// <summary>
        /// Nullable, so a dashboard can exist with no project.
        /// </summary>
        public int? ProjectId { get; set; }

        /// <summary>
        /// Nullable, so a dashboard can exist with no owning user.
        /// </summary>
        public int? UserId { get; set; }

        public string Settings { get; set; }
    }
}
