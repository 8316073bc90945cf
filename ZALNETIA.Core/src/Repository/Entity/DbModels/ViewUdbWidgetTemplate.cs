/*
 * Reads rows of the View_udbWidgetTemplates view: the columns of TableUdbWidgetTemplate plus Type
 * and Description, which share their names with the widget type table's columns.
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

    [Alias("View_udbWidgetTemplates")]
    [Schema("dbo")]
    public class ViewUdbWidgetTemplate :

        // ReSharper disable once UnusedMember.Global
        IDbEntity,
        IHasId<Guid>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ViewUdbWidgetTemplate"/> class.
        /// </summary>
        public ViewUdbWidgetTemplate()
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
        /// TypeId is an int, the same type as the key of the widget type models.
        /// </summary>
        [Required]
        public int TypeId { get; set; }

        public string ServerParams { get; set; }

        public string DisplayParams { get; set; }

        public string DefaultUserParams { get; set; }

        [Required]
        public int DefaultColumnSize { get; set; }

        [Required]
        public int DefaultRowSize { get; set; }

        /// <summary>
        /// Besides Id, only Type and Description carry NotUpdatableField, so the template's own
        /// columns, Category included, stay updatable through this model.
        /// </summary>
        [NotUpdatableField]
        [Required]
        public string Type { get; set; }

        [NotUpdatableField]
        public string Description { get; set; }

        public string Category { get; set; }
    }
}
