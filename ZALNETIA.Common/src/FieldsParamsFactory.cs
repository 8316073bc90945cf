/*
 * Builds field selectors of the form entity => (object)entity.Property, either from property names
 * given as strings or from existing lambdas. Every selector returns object, so value-type
 * properties are boxed and one list can hold fields of mixed types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Common
{
    public class FieldsParamsFactory : IFieldsParamsFactory
    {
        public IEnumerable<IFieldParam<TEntity>> CreateFieldsParams<TEntity>(List<string> selectFields)
        {
            Type entityType = typeof(TEntity);
            ParameterExpression entityParam = Expression.Parameter(entityType, "entity");

            List<FieldParam<TEntity>> fieldParams = new List<FieldParam<TEntity>>();

            foreach (string name in selectFields)
            {
                // Names match public instance properties ignoring case, so "title" finds Title;
                // names with no such property are skipped silently, so the result can be shorter
                // than the input.
                PropertyInfo propInfo = entityType.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);

                if (propInfo == null)
                {
                    continue;
                }

                // Every selector reads from the one shared entity parameter and converts the
                // result to object.
                UnaryExpression propAccess = Expression.Convert(Expression.Property(entityParam, propInfo), typeof(object));

                fieldParams.Add(new FieldParam<TEntity>
                {
                    Field = Expression.Lambda<Func<TEntity, object>>(propAccess, entityParam)
                });             
            }

            return fieldParams;
        }

        public IEnumerable<IFieldParam<TEntity>> CreateFieldsParams<TEntity>(params Expression<Func<TEntity, object>>[] selectFields)
        {
            // A null or empty array gives null, while the name-based overload gives an empty list.
            if (selectFields == null || selectFields.Length == 0)
            {
                return null;
            }

            List<FieldParam<TEntity>> fieldParams = new List<FieldParam<TEntity>>();

            foreach (Expression<Func<TEntity, object>> selectField in selectFields)
            {
                var entityParam = selectField.Parameters.First();
                // The body is wrapped in a conversion to object and rebuilt over its own
                // parameter.
                var convertExpr = Expression.Convert(selectField.Body, typeof(object));

                fieldParams.Add(new FieldParam<TEntity>
                {
                    Field = Expression.Lambda<Func<TEntity, object>>(convertExpr, entityParam)
                });
            }

            return fieldParams;
        }
    }
}
