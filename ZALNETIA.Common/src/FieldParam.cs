/*
 * Holds one field selector: a lambda from an entity to object.
 */
using System;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Common
{
    public class FieldParam<TEntity> : IFieldParam<TEntity>
    {
        public Expression<Func<TEntity, object>> Field { get; set; }
    }
}
