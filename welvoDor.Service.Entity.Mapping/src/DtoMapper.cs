/*
 * Converts entities to SOAP data objects and back, and translates sort keys and query expressions
 * from one type to another. All of this goes through one AutoMapper instance built in the
 * constructor. Entity-to-SOAP mapping also fills custom field names from the custom field manager.
 * The project-aware overload sets a project id on the mapped entity. Sort keys are converted
 * through the same expression path as filters.
 */
using System.Linq;
using AutoMapper;
using AutoMapper.Extensions.ExpressionMapping;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Core.Contracts.Manager;
using welvoDor.Service.Contracts;

namespace welvoDor.Service.Entity.Mapping
{
    public class DtoMapper : IDtoMapper
    {
        private readonly ICustomFieldManager _customFieldManager;
        private readonly global::AutoMapper.IMapper _mapper;

        public DtoMapper(ICustomFieldManager customFieldManager)
        {
            _customFieldManager = customFieldManager;
            var config = new MapperConfiguration(cfg =>
            {
                // This makes Map able to rewrite Expression<Func<...>> trees between types, which
                // MapExpression and MapSorting depend on.
                cfg.AddExpressionMapping();
                // Registers all profiles in the assembly that contains BugProfile, so a map
                // defined outside that assembly is unknown to this mapper.
                cfg.AddMaps(typeof(BugProfile));
            });
            _mapper = config.CreateMapper();
        }

        public TSoapObject MapToSoapObject<TEntity, TSoapObject>(TEntity entity) 
            where TEntity : class, IEntity, new() 
            where TSoapObject : class, Common.DataObjects.Interfaces.ISoapObject, new()
        {
            var soapObject = _mapper.Map<TEntity, TSoapObject>(entity);
            if (soapObject is Common.DataObjects.Interfaces.IHasCustom custom)
            {
                var customClasificationFields = _customFieldManager.GetCustomFields<TEntity>();
                // Number is 1-based, so field 3 writes its name into CustomFieldNames[2].
                // CustomFieldNames must be a List<string> that already holds at least Number
                // entries, because both the cast and the indexer are applied directly.
                foreach (var customClasificationField in customClasificationFields)
                {
                    ((System.Collections.Generic.List<string>)(custom as Common.DataObjects.Interfaces.IHasCustom).CustomFieldNames)[customClasificationField.Number - 1] = customClasificationField.Name;
                }
            }
            return soapObject;
        }

        public System.Collections.Generic.IEnumerable<TSoapObject> MapToSoapObject<TEntity, TSoapObject>(System.Collections.Generic.IEnumerable<TEntity> entities) 
            where TEntity : class, IEntity, new() 
            where TSoapObject : class, Common.DataObjects.Interfaces.ISoapObject, new()
        {
            // Select is lazy. Each item is mapped, and the custom field manager queried, only when
            // the result is enumerated, and again on every enumeration.
            return entities.Select(MapToSoapObject<TEntity, TSoapObject>);
        }

        public TEntity MapFromSoapObject<TSoapObject, TEntity>(TSoapObject soapObject)
            where TSoapObject : class, Common.DataObjects.Interfaces.ISoapObject, new()
            where TEntity : class, IEntity, new()
        {
            return _mapper.Map<TSoapObject, TEntity>(soapObject);
        }

        public TEntity MapFromSoapObject<TSoapObject, TEntity>(TSoapObject soapObject, int projectId)
            where TSoapObject : class, Common.DataObjects.Interfaces.ISoapObject, new()
            where TEntity : class, IEntity, new()
        {
            var entity = MapFromSoapObject<TSoapObject, TEntity>(soapObject);
            // Only entities implementing IProjectSpecificDomainEntity get the project id, which
            // replaces whatever ProjectId the plain mapping produced. Other entities come back
            // unchanged.
            if (entity is IProjectSpecificDomainEntity projectEntity)
            {
                projectEntity.ProjectId = projectId;
            }
            return entity;
        }
        
        public System.Collections.Generic.IEnumerable<ISortingParams<TEntity>> MapSorting<TSoapObject, TEntity>(System.Collections.Generic.IEnumerable<ISortingParams<TSoapObject>> sortingParams)
            where TSoapObject : class, Common.DataObjects.Interfaces.ISoapObject, new()
            where TEntity : class, IEntity, new()
        {
            // ToList runs the mapping at once, unlike the lazy collection overload. Each Key must
            // be an Expression<Func<TSoapObject, object>> for the cast to succeed, and a null Key
            // simply yields a null mapped key.
            return sortingParams.Select(srt => new SortingParams<TEntity>
            {
                Ascending = srt.Ascending,
                Key = MapExpression<TSoapObject, TEntity, object>((System.Linq.Expressions.Expression<System.Func<TSoapObject, object>>)srt.Key)
            }).ToList();
        }

        public System.Linq.Expressions.Expression<System.Func<TTo, TKey>> MapExpression<TFrom, TTo, TKey>(System.Linq.Expressions.Expression<System.Func<TFrom, TKey>> expression)
        {
            // A null expression returns null without touching the mapper, so an absent filter or
            // key passes through as null.
            if (expression == null)
            {
                return null;
            }

            // The expression mapper rewrites the lambda's parameter and member accesses from TFrom
            // to TTo using the registered type maps, while TKey is kept as the result type.
            return _mapper.Map<System.Linq.Expressions.Expression<System.Func<TFrom, TKey>>, System.Linq.Expressions.Expression<System.Func<TTo, TKey>>>(expression);
        }

        /// <summary>
        /// This is the predicate variant, following the same null rule and member rewriting as the
        /// keyed overload above.
        /// </summary>
        public System.Linq.Expressions.Expression<System.Func<TTo, bool>> MapExpression<TFrom, TTo>(System.Linq.Expressions.Expression<System.Func<TFrom, bool>> expression)
        {
            if (expression == null)
            {
                return null;
            }

            return _mapper.Map<System.Linq.Expressions.Expression<System.Func<TFrom, bool>>, System.Linq.Expressions.Expression<System.Func<TTo, bool>>>(expression);
        }
    }
}
