/*
 * Reads rows of the View_udbDashboardWidgets view. It holds the same columns as
 * TableUdbDashboardWidget plus Title, ServerParams, DisplayParams, Type and Description, names
 * that also appear on the widget template and widget type table models.
 */
namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    using System;
    using Attributes;
    using System.ComponentModel.DataAnnotations;
    using Interfaces;
    using ServiceStack.DataAnnotations;
    using ServiceStack.DesignPatterns.Model;
    using ServiceStack.OrmLite;

    [Alias("View_udbDashboardWidgets")]
    [Schema("dbo")]
    public class ViewUdbDashboardWidget :

        // ReSharper disable once UnusedMember.Global
        IDbEntity,
        IHasId<Guid>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ViewUdbDashboardWidget"/> class.
        /// </summary>
        public ViewUdbDashboardWidget()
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

        [Required]
        public Guid DashboardId { get; set; }

        [Required]
        public int Position { get; set; }

        [Required]
        public Guid WidgetId { get; set; }

        [Required]
        public string UserParams { get; set; }

        [Required]
        public int ColumnSize { get; set; }

        [Required]
        public int RowSize { get; set; }

        /// <summary>
        /// From here on every field carries NotUpdatableField, so these extra columns are marked to
        /// be left out of updates. The widget's own columns above, apart from Id, stay updatable.
        /// </summary>
        [NotUpdatableField]
        [Required]
        public string Title { get; set; }

        [NotUpdatableField]
        public string ServerParams { get; set; }

        [NotUpdatableField]
        public string DisplayParams { get; set; }

        [NotUpdatableField]
        [Required]
        public string Type { get; set; }

        [NotUpdatableField]
        public string Description { get; set; }
    }
}
