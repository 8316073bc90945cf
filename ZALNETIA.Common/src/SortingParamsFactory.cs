using System;
using System.Reflection;
using System.Linq.Expressions;
using System.Collections.Generic;
using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Common
{
    /// <summary>
    /// Use this class to create ISortingParams
    /// </summary>
    public class SortingParamsFactory : ISortingParamsFactory
    {
        /// <summary>
        /// Builds one sort instruction per entry, in the dictionary's enumeration order; the bool
        /// is true for ascending. Names that match no public instance property are skipped
        /// silently, so the result can be shorter than the input or empty.
        /// </summary>
        public IEnumerable<ISortingParams<TEntity>> CreateSortingParams<TEntity>(Dictionary<string, bool> sortFields)
        {
            var entityType = typeof(TEntity);
            var parameterExp = Expression.Parameter(entityType, "entity");
            var sortingParamsList = new List<SortingParams<TEntity>>();
            foreach (var sortField in sortFields)
            {
                // Matching ignores case, so "title" finds Title. Two properties differing only in
                // case would make GetProperty throw an ambiguous match error.
                var propInfo = entityType.GetProperty(sortField.Key, BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance);
                if (propInfo != null)
                {
                    // The property is boxed to object so value-typed keys such as int or DateTime
                    // fit Func<TEntity, object>; this Convert node is also what the reverse
                    // mapping unwraps.
                    var entityFunc =
                    Expression.Lambda<Func<TEntity, object>>(
                        Expression.Convert(Expression.Property(parameterExp, propInfo), typeof(object)),
                        parameterExp);
                    sortingParamsList.Add(new SortingParams<TEntity> { Key = entityFunc, Ascending = sortField.Value });
                }
            }

            return sortingParamsList;
        }

        /// <summary>
        /// Wraps a caller-supplied selector into a single-element list.
        /// </summary>
        public IEnumerable<ISortingParams<TEntity>> CreateSortingParams<TEntity>(Expression<Func<TEntity, object>> keySelector, bool ascending = true)
        {

            // Adds a Convert to object only when the body is not already typed object, so a
            // selector like x => x.Id keeps its single Convert(x.Id) and its member name can still
            // be read back.
            var entityFunc =
                Expression.Lambda<Func<TEntity, object>>(
                    keySelector.Body.Type == typeof(object) ? keySelector.Body : Expression.Convert(keySelector.Body, typeof(object)),
                    keySelector.Parameters);
            return new List<ISortingParams<TEntity>> { new SortingParams<TEntity> { Key = entityFunc, Ascending = ascending } };
        }

    }

   
}
