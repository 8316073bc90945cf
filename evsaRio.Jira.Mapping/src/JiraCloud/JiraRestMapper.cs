/*
 * Builds one AutoMapper IMapper in the constructor and reuses it to map objects and to rewrite
 * predicate and key-selector expressions from one type to another.
 */
using AutoMapper;
using AutoMapper.Extensions.ExpressionMapping;
using evsaRio.Jira.Contracts;
using System;
using System.Linq.Expressions;

namespace evsaRio.Jira.Mapping.JiraCloud
{
    public class JiraRestMapper : IJiraMapper
    {
        private readonly IMapper _mapper;

        public JiraRestMapper()
        {
            var mapperConfiguration = new MapperConfiguration(cfg =>
                                                              {
                                                                  // Expression mapping must be registered here, or
                                                                  // both MapExpression overloads cannot translate
                                                                  // lambdas.
                                                                  cfg.AddExpressionMapping();
                                                                  // Registers every Profile in the assembly containing
                                                                  // UserProfile, so a new profile is picked up only if
                                                                  // it is placed there.
                                                                  cfg.AddMaps(typeof(UserProfile));
                                                              });
            _mapper = mapperConfiguration.CreateMapper();
        }

        public TTo Map<TFrom, TTo>(TFrom entity)
        {
            return _mapper.Map<TFrom, TTo>(entity);
        }
        public Expression<Func<TTo, bool>> MapExpression<TFrom, TTo>(Expression<Func<TFrom, bool>> expression)
        {
            // A null expression returns null and never reaches the mapper.
            if (expression == null)
                return null;

            return _mapper.Map<Expression<Func<TFrom, bool>>, Expression<Func<TTo, bool>>>(expression);
        }
        /// <summary>
        /// Only the lambda's parameter type is rewritten, and the key type TKey is kept.
        /// </summary>
        public Expression<Func<TTo, TKey>> MapExpression<TFrom, TTo, TKey>(Expression<Func<TFrom, TKey>> expression)
        {
            if (expression == null)
                return null;

            return _mapper.Map<Expression<Func<TFrom, TKey>>, Expression<Func<TTo, TKey>>>(expression);
        }
    }
}
