using System;

namespace ZALNETIA.Common.Domain
{
    /// <summary>
    /// How a property is filtered when the entity is queried.
    /// </summary>
    public enum QueryFilterType
    {
        /// <summary>
        /// The filter is built from the associated source columns.
        /// </summary>
        Automatic,

        /// <summary>
        /// The filter is given explicitly by the caller.
        /// </summary>
        Explicit
    }

    /// <summary>
    /// What a query does with the filter of a property.
    /// </summary>
    public enum QueryAction
    {
        None,

        /// <summary>
        /// Rows of the current tenant (dept) or of the master tenant.
        /// </summary>
        MultiTenantOrMaster,

        /// <summary>
        /// The filter value is replaced with the value of the associated source column.
        /// </summary>
        ReplaceWithFromSource,

        /// <summary>
        /// The value is a status code looked up by entity code.
        /// </summary>
        EntityCodeStatusCode
    }

    /// <summary>
    /// Describes how a property is read in query results: the source columns it is shown with, a
    /// sub query or explicit join that computes it, and how it is filtered.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class QueryResultsAttribute : Attribute
    {
        public QueryFilterType FilterType { get; }
        public string AssociatedSourceColumns { get; }
        public QueryAction FilterAction { get; }
        public string SubQuery { get; }
        public bool IsComputed { get; }
        public bool TakeFKId { get; }
        public string ExplicitJoin { get; }
        public string ExplicitJoinOn { get; }

        public QueryResultsAttribute(
            QueryFilterType filterType = QueryFilterType.Automatic,
            string associatedSourceColumns = null,
            QueryAction filterAction = QueryAction.None,
            string subQuery = null,
            bool isComputed = false,
            bool takeFKId = true,
            string explicitJoin = null,
            string explicitJoinOn = null)
        {
            FilterType = filterType;
            AssociatedSourceColumns = associatedSourceColumns;
            FilterAction = filterAction;
            SubQuery = subQuery;
            IsComputed = isComputed;
            TakeFKId = takeFKId;
            ExplicitJoin = explicitJoin;
            ExplicitJoinOn = explicitJoinOn;
        }
    }
}
