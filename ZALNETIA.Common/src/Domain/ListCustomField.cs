using System;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain
{
    /// <summary>
    /// Definition of one custom field for an entity in a project. FieldNumber chooses which CustomN
    /// slot holds the value, presumably 1 to 90 to match the wrappers. FieldType, FieldSize,
    /// MinValue and MaxValue limit what may be entered. Values holds the choice list as a single
    /// string. CustomSql or BasedOnGridId supplies values from a lookup instead. MinValue and
    /// MaxValue are non-nullable decimals, so an unset bound reads as 0.
    /// </summary>
    public class ListCustomField : IEntity, IIdentifiableEntity<int>, IProjectSpecificDomainEntity, IHasDateCreated, IEntityCodeSpecificEntity
    {
        /// <summary>
        /// Custom field id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// The project id
        /// </summary>
        public int ProjectId { get; set; }

        /// <summary>
        /// Based on the entity codes
        /// </summary>
        public string EntityCode { get; set; }

        /// <summary>
        /// Custom field number
        /// </summary>
        public int FieldNumber { get; set; }

        /// <summary>
        /// Position in which it's going to show up on the edit form
        /// </summary>
        public int PositionOnEdit { get; set; }

        /// <summary>
        /// The name of the field
        /// </summary>
        public string FieldName { get; set; }

        /// <summary>
        /// The caption you want to show up on the form
        /// </summary>
        public string FieldCaption { get; set; }

        /// <summary>
        /// The type of the field
        /// </summary>
        public FieldTypes FieldType { get; set; }

        /// <summary>
        /// The allowable length of the text field
        /// </summary>
        public int FieldSize { get; set; }

        /// <summary>
        /// A list based on a lookup function
        /// </summary>
        public int? BasedOnGridId { get; set; }

        /// <summary>
        /// True if its required
        /// </summary>
        public bool IsRequired { get; set; }

        /// <summary>
        /// True if locked
        /// </summary>
        public bool IsLocked { get; set; }

        /// <summary>
        /// True if it shows up on the listing
        /// </summary>
        public bool IsOnListing { get; set; }

        /// <summary>
        /// True if it shows up on the edit grid
        /// </summary>
        public bool IsOnEdit { get; set; }

        /// <summary>
        /// The name of the lookup
        /// </summary>
        public string LookupName { get; set; }

        /// <summary>
        /// A string that contains the choice list of values
        /// </summary>
        public string Values { get; set; }

        /// <summary>
        /// True if we should sort the values alphabetically
        /// </summary>
        public bool SortValues { get; set; }

        /// <summary>
        /// If there's a default value when adding a new record put it here
        /// </summary>
        public string DefaultValue { get; set; }

        /// <summary>
        /// If this is a numeric field put the minimum value here
        /// </summary>
        public decimal MinValue { get; set; }

        /// <summary>
        /// If this is a numeric field put the maximum value here
        /// </summary>
        public decimal MaxValue { get; set; }

        /// <summary>
        /// The custom sql that will return a list of values
        /// </summary>
        public string CustomSql { get; set; }

        /// <summary>
        /// The screen that the field is linked to
        /// </summary>
        public string TargetScreen { get; set; }

        /// <summary>
        /// The target field
        /// </summary>
        public string TargetField { get; set; }

        /// <summary>
        /// When was the row created
        /// </summary>
        public DateTime DateCreated { get; set; }
    }
}
