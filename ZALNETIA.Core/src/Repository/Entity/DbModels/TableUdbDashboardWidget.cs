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
    /// Row of the dashboard widgets table; each row places one widget template on one dashboard.
    /// </summary>
    [Alias("udbDashboardWidgets")]
    [Schema("dbo")]
    public class TableUdbDashboardWidget :

        // ReSharper disable once UnusedMember.Global
        IDbEntity,
        IHasId<Guid>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TableUdbDashboardWidget"/> class.
        /// </summary>
        public TableUdbDashboardWidget()
        {
        }

        /// <summary>
        /// Gets or sets the Id of Dashboard Widget.
        /// </summary>
        [Alias(FieldNames.Id)]
        [NotUpdatableField]
        [Required]
        [PrimaryKey]
        public Guid Id { get; set; }

        /// <summary>
        /// Id of the owning dashboard row.
        /// </summary>
        [Required]
        public Guid DashboardId { get; set; }

        /// <summary>
        /// Position of the widget within its dashboard.
        /// </summary>
        [Required]
        public int Position { get; set; }

        /// <summary>
        /// Id of the widget template that this placement uses.
        /// </summary>
        [Required]
        public Guid WidgetId { get; set; }

        [Required]
        public string UserParams { get; set; }

        /// <summary>
        /// Column and row sizes are stored per placement, apart from the template defaults.
        /// </summary>
        [Required]
        public int ColumnSize { get; set; }

        [Required]
        public int RowSize { get; set; }
    }
}
