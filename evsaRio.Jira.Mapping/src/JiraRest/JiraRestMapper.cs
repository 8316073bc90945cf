/*
 * Wraps AutoMapper's static mapper behind the mapping interface, converting objects and rewriting
 * filter and key-selector expressions into their mapped types. Every method uses the static
 * Mapper, so InitMapping must run first.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using AutoMapper;
using AutoMapper.Extensions.ExpressionMapping;
using evsaRio.Jira.Contracts;

namespace evsaRio.Jira.Mapping.JiraRest
{
    public class JiraRestMapper : IJiraMapper
    {
        /// <summary>
        /// InitMapping adds each profile in this array, so a new profile takes effect only once it
        /// is listed here.
        /// </summary>
        internal static readonly Profile[] MappingProfiles =
        {
            new UserProfile(), new IssueProfile(), new CommentProfile(), new AttachmentProfile(), 
            new FieldAllowedValueProfile(), new FieldSchemaProfile(),
            new IssueFieldProfile(), new IssueTypeProfile(), new ProjectProfile(), new StatusProfile()
        };

        public TTo Map<TFrom, TTo>(TFrom entity)
        {
            return Mapper.Map<TFrom, TTo>(entity);
        }

        public Expression<Func<TTo, bool>> MapExpression<TFrom, TTo>(Expression<Func<TFrom, bool>> expression)
        {
            // A null expression comes back as null instead of reaching the mapper.
            if (expression == null) return null;
            return Mapper.Map<Expression<Func<TFrom, bool>>, Expression<Func<TTo, bool>>>(expression);
        }

        public Expression<Func<TTo, TKey>> MapExpression<TFrom, TTo, TKey>(Expression<Func<TFrom, TKey>> expression)
        {
            if (expression == null) return null;
            return Mapper.Map<Expression<Func<TFrom, TKey>>, Expression<Func<TTo, TKey>>>(expression);
        }

        public static void InitMapping()
        {
            //http://stackoverflow.com/questions/28709281/cannot-call-mapper-configurationprovider-from-inside-of-an-aspnet-application
            Mapper.Reset();
            Mapper.Initialize(cfg =>
            {
                // The MapExpression overloads need expression mapping enabled to translate
                // expression trees.
                cfg.AddExpressionMapping();
                Array.ForEach(MappingProfiles, cfg.AddProfile);
            });
        }
    }
}
