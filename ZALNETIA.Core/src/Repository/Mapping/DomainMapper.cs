/*
 * Wraps one AutoMapper configuration built from this assembly's profiles and translates between
 * domain and database types. Objects, LINQ predicates, key selectors, sorting lists and
 * select-field lists are all rewritten against the target type. Name lookups in both directions go
 * through the configured type maps, so they can be used to build queries by property name.
 * GetDomainPropertyName and GetDbPropertyName return the name they were given when no map matches.
 * MapSorting and MapSelectFields reuse MapExpression for each item, and MapSelectFields then cuts
 * each body down to one member access.
 */
using AutoMapper;
using AutoMapper.Extensions.ExpressionMapping;

using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.Interfaces;

using ServiceStack.DataAnnotations;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace ZALNETIA.Core.Repository.Mapping
{
   public class DomainMapper : IDomainMapper
   {
      private readonly IMapper _mapper;

      /// <summary>
      /// Stays null until MappingProfiles is first read, then holds the cached array.
      /// </summary>
      private static Profile[] _mappingProfiles;

      /// <summary>
      /// One instance of every profile in this assembly, built on first use, for hosts that set up
      /// AutoMapper themselves.
      /// </summary>
      public static Profile[] MappingProfiles
      {
         get
         {
            // Keeps only concrete Profile subclasses with a public parameterless constructor,
            // since Activator.CreateInstance needs one.
            return _mappingProfiles ?? (_mappingProfiles = typeof(DomainMapper).Assembly.GetTypes()
               .Where(t => typeof(Profile).IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null)
               .Select(t => (Profile)Activator.CreateInstance(t))
               .ToArray());
         }
      }

      public DomainMapper()
      {
         // Each DomainMapper builds its own configuration. AddExpressionMapping is what lets the
         // MapExpression overloads translate lambdas, and AddMaps picks up every profile in this
         // assembly.
         var autoMapperConfig = new MapperConfiguration(cfg =>
         {
            cfg.AddExpressionMapping();
            cfg.AddMaps(typeof(DomainMapper));
         });

         _mapper = autoMapperConfig.CreateMapper();
      }

      public TTo Map<TFrom, TTo>(TFrom entity)
      {
         return _mapper.Map<TFrom, TTo>(entity);
      }

      public Expression<Func<TTo, bool>> MapExpression<TFrom, TTo>(Expression<Func<TFrom, bool>> expression)
      {
         // A null predicate maps to null rather than throwing, so optional filters pass straight
         // through.
         if (expression == null) return null;

         return _mapper.Map<Expression<Func<TFrom, bool>>, Expression<Func<TTo, bool>>>(expression);
      }

      public Expression<Func<TTo, TKey>> MapExpression<TFrom, TTo, TKey>(Expression<Func<TFrom, TKey>> expression)
      {
         if (expression == null) return null;

         return _mapper.Map<Expression<Func<TFrom, TKey>>, Expression<Func<TTo, TKey>>>(expression);
      }

      /// <summary>
      /// For each map that targets entityType, tries three matches in order: a source member with
      /// that name, then a source property whose Alias matches, then a custom map whose body is a
      /// binary expression with a matching member on its left. All comparisons ignore case. A map
      /// where all three fail moves on to the next map.
      /// </summary>
      public string GetDomainPropertyName(Type entityType, string dbPropertyName)
      {
         foreach (var typeMap in _mapper.ConfigurationProvider.GetAllTypeMaps().Where(m => m.DestinationType == entityType))
         {
            var sourceType = typeMap.SourceType;

            var mappedPropertyMap = typeMap.PropertyMaps.FirstOrDefault(pm => pm.SourceMember != null &&
                                                                              string.Equals(pm.SourceMember.Name, dbPropertyName, StringComparison.CurrentCultureIgnoreCase));

            if (mappedPropertyMap == null)                                                                  // Otherwise try to map using alias
            {
               // A match here returns the source property's own name, not a destination member
               // name.
               foreach (var propertyInfo in sourceType.GetProperties().Where(prop =>
                        prop.GetCustomAttributes(typeof(AliasAttribute), true).Any()))
               {
                  if (string.Equals(((AliasAttribute)propertyInfo.GetCustomAttributes(typeof(AliasAttribute), true).First()).Name, dbPropertyName, StringComparison.CurrentCultureIgnoreCase))
                  {
                     return propertyInfo.Name;
                  }
               }

               // This step catches maps written like s => s.IsBillingError == "Y", which the
               // lookup "isbillingerror" then matches through the left side of the comparison.
               var expressionPropertyMap = typeMap.PropertyMaps.Where(pm => pm.SourceMember == null &&            // Or via mapping expressions
                                                                            pm.CustomMapExpression?.Body is BinaryExpression)
                                                  .FirstOrDefault(e => string.Equals(((BinaryExpression)(e.CustomMapExpression?.Body as BinaryExpression))?.Left is MemberExpression memberExpression
                                                                                 ? memberExpression.Member?.Name
                                                                                 : null, dbPropertyName, StringComparison.CurrentCultureIgnoreCase));

               if (expressionPropertyMap == null)
                  continue;

               return expressionPropertyMap.DestinationMember.Name;
            }

            return mappedPropertyMap.DestinationMember.Name;
         }

         return dbPropertyName;
      }

      /// <summary>
      /// Only maps from entityType into types that implement IDbEntity are searched. On a match,
      /// the destination member's name is returned and aliasesList gets its Alias names.
      /// </summary>
      public string GetDbPropertyName(Type entityType, string domainPropertyName, out List<string> aliasesList)
      {
         foreach (var typeMap in _mapper.ConfigurationProvider.GetAllTypeMaps().Where(m => m.SourceType == entityType && m.DestinationType.GetInterfaces().Contains(typeof(IDbEntity))))
         {
            var propertyMap =
               typeMap.PropertyMaps.FirstOrDefault(pm => pm.SourceMember != null &&
                                                         string.Equals(pm.SourceMember.Name, domainPropertyName, StringComparison.CurrentCultureIgnoreCase));

            if (propertyMap != null)
            {
               var dstMember = propertyMap.DestinationMember;
               aliasesList = dstMember
                  .GetCustomAttributes(typeof(AliasAttribute), true)
                  .Select(attr => (AliasAttribute)attr).Select(alias => alias.Name).ToList();
               return dstMember.Name;
            }
         }

         // No match leaves aliasesList null rather than empty, so callers must check for null.
         aliasesList = null;

         return domainPropertyName;
      }

      public IEnumerable<ISortingParams<TTo>> MapSorting<TFrom, TTo>(IEnumerable<ISortingParams<TFrom>> sorting)
      {
         // A null list maps to null. Each item keeps its direction and its CustomNumeric and
         // CustomDate flags.
         if (sorting == null) return null;

         var res = new List<SortingParams<TTo>>();

         foreach (var sortingParams in sorting)
         {
            Expression<Func<TTo, object>> destinationSortingExpression = null;

            // Special processing on bool type sorting field
            if (sortingParams.Key.Body.NodeType == ExpressionType.Convert && sortingParams.Key.Body is UnaryExpression unaryExpression && unaryExpression.Operand is MemberExpression body)
            {
               if (body.Type == typeof(bool) || body.Type == typeof(bool?))
               {
                  var param = Expression.Parameter(typeof(TTo), "entity");
                  // The Convert body is reused as-is under a new parameter named "entity" instead
                  // of going through expression mapping.
                  destinationSortingExpression = Expression.Lambda<Func<TTo, object>>(unaryExpression, param);
               }
            }

            // Every key not handled above goes through the general key-selector mapping.
            destinationSortingExpression = destinationSortingExpression ?? MapExpression<TFrom, TTo, object>(sortingParams.Key);

            res.Add(new SortingParams<TTo>
                       {
                          Ascending = sortingParams.Ascending,
                          Key = destinationSortingExpression,
                          CustomNumeric = sortingParams.CustomNumeric,
                          CustomDate = sortingParams.CustomDate
                       });
         }

         return res;
      }

      public IEnumerable<IFieldParam<TTo>> MapSelectFields<TFrom, TTo>(IEnumerable<IFieldParam<TFrom>> selectFields)
      {
         if (selectFields == null) return null;

         var res = new List<FieldParam<TTo>>();

         foreach (var fieldParams in selectFields)
         {
            // Each field is mapped first, then cut down to the member access found in its body and
            // boxed to object again under the same parameter.
            var destinationFieldExpression = MapExpression<TFrom, TTo, object>(fieldParams.Field);

            var param = destinationFieldExpression.Parameters[0];
            // A body with no member access gives null here, which Expression.Convert then rejects.
            var member = GetMemberExpression(destinationFieldExpression.Body);

            res.Add(new FieldParam<TTo> { Field = Expression.Lambda<Func<TTo, object>>(Expression.Convert(member, typeof(object)), param) });
         }

         return res;
      }

      private Expression GetMemberExpression(Expression expression)
      {
         var visitor = new MemberAccessVisitor();
         visitor.Visit(expression);
         return visitor.MemberExpresion;
      }
   }

   /// <summary>
   /// Records a member access and does not descend into it, so x =&gt; (object)x.A.B yields x.A.B
   /// as a whole. Visiting goes on through sibling nodes, so the last member access reached is the
   /// one kept.
   /// </summary>
   public class MemberAccessVisitor : ExpressionVisitor
   {
      /// <summary>
      /// Null until Visit reaches a MemberAccess node.
      /// </summary>
      public Expression MemberExpresion { get; set; }

      public override Expression Visit(Expression expr)
      {
         switch (expr?.NodeType)
         {
            case ExpressionType.MemberAccess:
               MemberExpresion = expr;
               return expr;
            default:
               return base.Visit(expr);
         }
      }
   }
}
