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
    /// Read model over the dashboards view, which adds project and person names to the dashboard
    /// columns.
    /// </summary>
    [Alias("View_udbDashboards")]
    [Schema("dbo")]
    public class ViewUdbDashboard :

        // ReSharper disable once UnusedMember.Global
        IDbEntity,
        IHasId<Guid>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ViewUdbDashboard"/> class.
        /// </summary>
        public ViewUdbDashboard()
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

        public int? ProjectId { get; set; }

        public int? UserId { get; set; }

        public string Settings { get; set; }

        /// <summary>
        /// Columns from joined tables are marked as not updatable, so an update writes only the
        /// dashboard's own columns.
        /// </summary>
        [NotUpdatableField]
        [Required]
        public string ProjName { get; set; }

        /// <summary>
        /// Required int, so a row with no department value cannot be read into this model without a
        /// default.
        /// </summary>
        [NotUpdatableField]
        [Required]
        public int DeptId { get; set; }

        [NotUpdatableField]
        [Required]
        public string PersonName { get; set; }
    }
}
