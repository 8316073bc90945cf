using System;
using System.Data;
using System.Linq.Expressions;
using System.Reflection;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ZALNETIA.Common.Contracts;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository
{
    /// <summary>
    /// Writing side of the relation: rows of the link table (THolderEntity) are added and removed;
    /// the left and right id columns are the ones chosen by the two expressions of the constructor.
    /// </summary>
    public partial class HasRelationWithMappingBase<TOutEntity, TInternalEntity, THolderEntity>
    {
        /// <summary>
        /// Stores the entity itself, then links it to the left entity.
        /// </summary>
        public void AddEntityForId(int leftEntityId, TOutEntity rightEntity)
        {
            using (IDbConnection connection = _connectionProvider.GetWriteConnection())
            {
                TInternalEntity internalEntity = _mapper.Map<TOutEntity, TInternalEntity>(rightEntity);

                connection.Insert(internalEntity);

                int rightEntityId = (int)connection.GetLastInsertId();
                rightEntity.Id = rightEntityId;

                connection.Insert(CreateHolder(leftEntityId, rightEntityId));
            }
        }

        /// <summary>
        /// Only the link is removed: the right entity may still be linked to other left entities.
        /// </summary>
        public void RemoveEntityForId(int leftEntityId, TOutEntity rightEntity)
        {
            RemoveExistingConnection(leftEntityId, rightEntity.Id);
        }

        public void ConnectExistingEntities(int leftEntityId, int rightEntityId)
        {
            using (IDbConnection connection = _connectionProvider.GetWriteConnection())
            {
                connection.Insert(CreateHolder(leftEntityId, rightEntityId));
            }
        }

        public void RemoveExistingConnection(int leftEntityId, int rightEntityId)
        {
            using (IDbConnection connection = _connectionProvider.GetWriteConnection())
            {
                ParameterExpression holder = Expression.Parameter(typeof(THolderEntity), _leftEntityId.Parameters[0].Name);

                // The two id selectors are inlined on one parameter, so the expression visitor
                // sees plain member accesses: left = @left AND right = @right.
                Expression left = new ParameterReplacer(_leftEntityId.Parameters[0], holder).Visit(_leftEntityId.Body);
                Expression right = new ParameterReplacer(_rightEntityId.Parameters[0], holder).Visit(_rightEntityId.Body);

                Expression<Func<THolderEntity, bool>> lambda =
                    Expression.Lambda<Func<THolderEntity, bool>>(
                        Expression.AndAlso(
                            Expression.Equal(left, Expression.Constant(leftEntityId)),
                            Expression.Equal(right, Expression.Constant(rightEntityId))),
                        holder);

                connection.Delete(lambda);
            }
        }

        private THolderEntity CreateHolder(int leftEntityId, int rightEntityId)
        {
            THolderEntity holder = Activator.CreateInstance<THolderEntity>();

            GetProperty(_leftEntityId).SetValue(holder, leftEntityId);
            GetProperty(_rightEntityId).SetValue(holder, rightEntityId);

            return holder;
        }

        private static PropertyInfo GetProperty(Expression<Func<THolderEntity, int>> selector)
        {
            Expression body = selector.Body;
            if (body is UnaryExpression unary) body = unary.Operand;

            var member = body as MemberExpression;
            var property = member?.Member as PropertyInfo;
            if (property == null)
                throw new ArgumentException($"The id selector '{selector}' must be a property of {typeof(THolderEntity).Name}.");

            return property;
        }

        private class ParameterReplacer : ExpressionVisitor
        {
            private readonly ParameterExpression _from;
            private readonly ParameterExpression _to;

            public ParameterReplacer(ParameterExpression from, ParameterExpression to)
            {
                _from = from;
                _to = to;
            }

            protected override Expression VisitParameter(ParameterExpression node)
            {
                return node == _from ? _to : base.VisitParameter(node);
            }
        }
    }
}
