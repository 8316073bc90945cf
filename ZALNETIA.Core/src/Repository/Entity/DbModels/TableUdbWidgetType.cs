/*
 * Maps rows of the udbWidgetTypes table in the dbo schema for the ORM, keyed by an int.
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

    [Alias("udbWidgetTypes")]
    [Schema("dbo")]
    public class TableUdbWidgetType :

        // ReSharper disable once UnusedMember.Global
        IDbEntity,
        IHasId<Int32>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TableUdbWidgetType"/> class.
        /// </summary>
        public TableUdbWidgetType()
        {
        }

        /// <summary>
        /// AutoIncrement lets the database assign this key on insert, and NotUpdatableField marks
        /// it to be left out of updates.
        /// </summary>
        [Alias(FieldNames.Id)]
        [AutoIncrement]
        [NotUpdatableField]
        [PrimaryKey]
        public int Id { get; set; }

        /// <summary>
        /// Type is required, while Description may be null.
        /// </summary>
        [Required]
        public string Type { get; set; }

        public string Description { get; set; }
    }
}
