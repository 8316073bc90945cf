/*
 * Carries paging, sorting and a filter expression for one typed criteria load. Each of the three
 * is settable and stays null unless assigned.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;

namespace welvoDor.Service.Entity.Common.ConditionObjects {
	public class LoadByCriteriaOperationParams<TEntity> {
		public PagingParams PagingParams { 
			get; 
			set; 
		}

		public IEnumerable<ISortingParams<TEntity>> SortingParams { 
			get; 
			set; 
		}

		public Expression<Func<TEntity, bool>> WhereExpression { 
			get; 
			set; 
		}
	}
}
