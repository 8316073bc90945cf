/*
 * Wraps one AutoMapper IMapper, built once in the constructor, that converts objects and also
 * predicate or key-selector lambdas between model and DTO types. The configuration gathers every
 * Profile in this assembly and turns on expression mapping, which the MapExpression methods need
 * to rewrite a lambda so it runs against the target type.
 */
using System;
using System.Linq.Expressions;
using AutoMapper;
using AutoMapper.Extensions.ExpressionMapping;
using evsaRio.Jira.Contracts;

namespace evsaRio.Jira.Mapping.JiraServer
{
    public class JiraMapper : IJiraMapper
    {
        private readonly IMapper _mapper;

        public JiraMapper()
        {
            var mapperConfiguration = new MapperConfiguration(cfg =>
            {
                cfg.AddExpressionMapping();
                cfg.AddMaps(typeof(JiraMapper));
            });

            _mapper = mapperConfiguration.CreateMapper();
        }
        public TTo Map<TFrom, TTo>(TFrom entity)
        {
            return _mapper.Map<TFrom, TTo>(entity);
        }
        public Expression<Func<TTo, bool>> MapExpression<TFrom, TTo>(
            Expression<Func<TFrom, bool>> expression)
        {
            // A null expression returns null without reaching AutoMapper, so callers can pass an
            // optional filter or key straight through.
            if (expression == null)
            {
                return null;
            }
            return _mapper.Map<Expression<Func<TFrom, bool>>, Expression<Func<TTo, bool>>>(expression);
        }
        public Expression<Func<TTo, TKey>> MapExpression<TFrom, TTo, TKey>(Expression<Func<TFrom, TKey>> expression)
        {
            if (expression == null)
            {
                return null;
            }
            return _mapper.Map<Expression<Func<TFrom, TKey>>, Expression<Func<TTo, TKey>>>(expression);
        }
    }
}
