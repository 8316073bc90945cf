/*
 * Loads the entities linked to one id through a many-to-many holder table. It selects the holder
 * rows whose left-id column equals the id and takes each row's right id. It then fetches the
 * TInternalEntity rows with those ids and maps them to TOutEntity. The two selectors passed to the
 * constructor pick the holder's left and right columns, so one class can serve any link table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ZALNETIA.Common.Contracts;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository
{
    public partial class HasRelationWithMappingBase<TOutEntity, TInternalEntity, THolderEntity> 
        : IHasRelationWith<TOutEntity>
        where TOutEntity : class, IEntity, IIdentifiableEntity<int>, new() 
        where TInternalEntity : class, IDbEntity, IIdentifiableEntity<int>, new() 
        where THolderEntity : IDbEntity, IManyToManyHolderEntity
    {
        private readonly IConnectionProvider _connectionProvider;
        private readonly IDomainMapper _mapper;
        /// <summary>
        /// The body of this selector is reused as the left side of the generated equality filter,
        /// so it must be a member access that OrmLite can translate to a column.
        /// </summary>
        private readonly Expression<Func<THolderEntity, int>> _leftEntityId;
        /// <summary>
        /// Compiled at each call and run in memory over the selected holder rows to collect the ids
        /// of the related TInternalEntity rows.
        /// </summary>
        private readonly Expression<Func<THolderEntity, int>> _rightEntityId;

        public HasRelationWithMappingBase(IConnectionProvider connectionProvider, IDomainMapper mapper, Expression<Func<THolderEntity, int>> leftEntityId, Expression<Func<THolderEntity, int>> rightEntityId)
        {
            _connectionProvider = connectionProvider;
            _mapper = mapper;
            _leftEntityId = leftEntityId;
            _rightEntityId = rightEntityId;
        }

        public IEnumerable<TOutEntity> GetEntitiesForId(int leftEntityId)
        {
            IEnumerable<TOutEntity> result;

            using (IDbConnection connection = _connectionProvider.GetReadConnection()) 
            {
                // Visitor from the configured OrmLite dialect; it turns the lambda built below
                // into the SQL WHERE clause for the holder table.
                SqlExpressionVisitor<THolderEntity> expression = OrmLiteConfig.DialectProvider.ExpressionVisitor<THolderEntity>();

                ParameterExpression leftParam = Expression.Parameter(typeof(THolderEntity), _leftEntityId.Parameters[0].Name);

                // Builds "left column == leftEntityId"; for id 7 it selects the holder rows whose
                // left column is 7.
                Expression<Func<THolderEntity, bool>> lambda = 
                    Expression.Lambda<Func<THolderEntity, bool>>(
                        Expression.Equal(_leftEntityId.Body, Expression.Constant(leftEntityId)), leftParam
                    );

                expression.Where(lambda);

                List<THolderEntity> middleTable = connection.Select(expression);

                // Issues one query for all the collected right ids rather than one query per
                // holder row.
                List<TInternalEntity> list = 
                    connection.GetByIds<TInternalEntity>(
                        middleTable.Select(_rightEntityId.Compile())
                    );

                // Mapping happens while the connection is still open, on the already loaded list.
                result = _mapper.Map<IEnumerable<TInternalEntity>, IEnumerable<TOutEntity>>(list);
            }

            return result;
        }
    }
}
