/*
 * Wraps AutoMapper's static Mapper behind IJiraMapper, mapping objects and rewriting predicate or
 * key-selector expressions between types. InitMapping must run before any Map call. It resets the
 * static configuration, enables expression mapping and adds each Profile found in this assembly by
 * reflection.
 */
namespace evsaRio.Jira.Mapping
{
    using AutoMapper;
    using AutoMapper.Extensions.ExpressionMapping;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using evsaRio.Jira.Contracts;

    public class JiraMapper : IJiraMapper
    {
        private static Profile[] _mappingProfiles;

        public TTo Map<TFrom, TTo>(TFrom entity)
        {
            return Mapper.Map<TFrom, TTo>(entity);
        }

        public Expression<Func<TTo, bool>> MapExpression<TFrom, TTo>(Expression<Func<TFrom, bool>> expression)
        {
            // A null expression returns null without reaching AutoMapper, so an absent filter
            // passes through.
            if (expression == null)
            {
                return null;
            }

            return Mapper.Map<Expression<Func<TFrom, bool>>, Expression<Func<TTo, bool>>>(expression);
        }

        public Expression<Func<TTo, TKey>> MapExpression<TFrom, TTo, TKey>(Expression<Func<TFrom, TKey>> expression)
        {
            if (expression == null)
            {
                return null;
            }

            return Mapper.Map<Expression<Func<TFrom, TKey>>, Expression<Func<TTo, TKey>>>(expression);
        }

        public static void InitMapping()
        {
            // Reset clears the earlier static configuration, so a repeated InitMapping call starts
            // fresh.
            Mapper.Reset();
            Mapper.Initialize(cfg =>
            {
                cfg.AddExpressionMapping();
                Array.ForEach(MappingProfiles, cfg.AddProfile);
            });
        }

        public static Profile[] MappingProfiles
        {
            get
            {
                // Built on first read and then cached, so each profile instance is created once
                // per process.
                return _mappingProfiles ?? (_mappingProfiles = GetAllProfilesFromAssembly().ToArray());
            }
        }

        private static IEnumerable<Profile> GetAllProfilesFromAssembly()
        {
            return
                (from tp in typeof(JiraMapper).Assembly.GetTypes() // Get types in the current assembly
                                                                   // where a type is a subclass of Profile
                 where tp.BaseType == typeof(Profile)
                 select Activator.CreateInstance(type: tp) as Profile // create an instance of the profile
                );
        }
    }
}
