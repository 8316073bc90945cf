/*
 * Wraps a single AutoMapper instance, built in the constructor from the profiles in this assembly.
 * It maps objects between types and rewrites filter or key-selector lambdas written for one type
 * into lambdas for another.
 */
using AutoMapper;
using AutoMapper.Extensions.ExpressionMapping;
using evsaRio.Contracts;
using System;
using System.Linq.Expressions;

namespace evsaRio.Mapping
{
    public class ConnectorMapper: IConnectorMapper
    {
        #region Variables

        private readonly IMapper _mapper;

        #endregion

        #region Constructors

        public ConnectorMapper()
        {
            var config = new MapperConfiguration(cfg =>
            {
                // Registers the converters that let lambda expression trees, not just objects, be
                // translated between source and destination types.
                cfg.AddExpressionMapping();

                // Scans the assembly holding ProcessingInfoProfile, so any Profile added there is
                // picked up here.
                cfg.AddMaps(typeof(ProcessingInfoProfile));
            });
            _mapper = config.CreateMapper();
        }

        #endregion

        #region IConnectorMapper Members

        public TTo Map<TFrom, TTo>(TFrom entity)
        {
            return _mapper.Map<TFrom, TTo>(entity);
        }

        public Expression<Func<TTo, bool>> MapExpression<TFrom, TTo>(Expression<Func<TFrom, bool>> expression)
        {
            // A null expression yields null instead of reaching AutoMapper.
            if (expression == null) return null;
            return _mapper.Map<Expression<Func<TFrom, bool>>, Expression<Func<TTo, bool>>>(expression);
        }

        public Expression<Func<TTo, TKey>> MapExpression<TFrom, TTo, TKey>(Expression<Func<TFrom, TKey>> expression)
        {
            if (expression == null) return null;
            return _mapper.Map<Expression<Func<TFrom, TKey>>, Expression<Func<TTo, TKey>>>(expression);
        }

        #endregion
    }
}
