/*
 * Reads rows of the View_udbWidgetTypes view with the same three columns as TableUdbWidgetType,
 * keyed by an int.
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

    [Alias("View_udbWidgetTypes")]
    [Schema("dbo")]
    public class ViewUdbWidgetType :

        // ReSharper disable once UnusedMember.Global
        IDbEntity,
        IHasId<Int32>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ViewUdbWidgetType"/> class.
        /// </summary>
        public ViewUdbWidgetType()
        {
        }

        /// <summary>
        /// Marked AutoIncrement and NotUpdatableField like the table model, so the key is generated
        /// on insert and marked to be left out of updates.
        /// </summary>
        [Alias(FieldNames.Id)]
        [AutoIncrement]
        [NotUpdatableField]
        [PrimaryKey]
        public int Id { get; set; }

        [Required]
        public string Type { get; set; }

        public string Description { get; set; }
    }
}
