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
    /// Row of the widget templates table; it gives a placement its title, params and default size.
    /// </summary>
    [Alias("udbWidgetTemplates")]
    [Schema("dbo")]
    public class TableUdbWidgetTemplate :

        // ReSharper disable once UnusedMember.Global
        IDbEntity,
        IHasId<Guid>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TableUdbWidgetTemplate"/> class.
        /// </summary>
        public TableUdbWidgetTemplate()
        {
        }

        /// <summary>
        /// Gets or sets the Id of Widget Template.
        /// </summary>
        [Alias(FieldNames.Id)]
        [NotUpdatableField]
        [Required]
        [PrimaryKey]
        public Guid Id { get; set; } 

        [Required]
        public string Title { get; set; }

        /// <summary>
        /// Id of a widget type row, whose key is an int rather than a Guid.
        /// </summary>
        [Required]
        public int TypeId { get; set; }

        public string ServerParams { get; set; }

        public string DisplayParams { get; set; }

        public string DefaultUserParams { get; set; }

        /// <summary>
        /// Default column size for a new placement; each placement keeps its own copy in
        /// ColumnSize.
        /// </summary>
        [Required]
        public int DefaultColumnSize { get; set; }

        [Required]
        public int DefaultRowSize { get; set; }

        public string Category { get; set; }
    }
}
