/*
 * Holds one sort instruction for TEntity: the key expression, its direction, and flags for numeric
 * or date sorting.
 */
using System;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;


namespace ZALNETIA.Common
{
    public class SortingParams<TEntity> : ISortingParams<TEntity>
    {
        public Expression<Func<TEntity, object>> Key { get; set; }
        public bool Ascending { get; set; }
        public bool CustomNumeric { get; set; }
		public bool CustomDate { get; set; }
	}
}
