/*
 * Converts domain entities to response DTOs and request DTOs to entities through the AutoMapper
 * instance from the injected config, then adds steps the maps do not cover. Those steps are:
 * copying custom field values between the entity's positional CustomValues array and the DTO's
 * CustomFields list, running the correctors on custom-specific and List DTOs, and filling a
 * missing project id from the request context. The collection overloads call the single-item
 * overloads for each element. Filter and sort expressions written against DTO types are translated
 * to the matching entity types.
 */
using AutoMapper;
using ralbeRio.Service.Contracts;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Common.Extensions;
using ServiceStack;
using ralbeRio.Service.Entity.Common.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Interface;

namespace ralbeRio.Service.Entity.Mapping.Common
{
    public class DtoMapper : IDtoMapper
    {
        private readonly ICustomFieldManager _customFieldManager;
        private readonly IDtoCustomFieldsCorrector _dtoCustomFieldsCorrector;
        private readonly IDtoListFieldsCorrector _dtoListFieldsCorrector;
        private readonly ILorbevelRequestContext _requestContext;
        private readonly IMapper _mapper;


        public DtoMapper(ICustomFieldManager customFieldManager, IDtoCustomFieldsCorrector dtoCustomFieldsCorrector, IDtoListFieldsCorrector dtoListFieldsCorrector, ILorbevelRequestContext requestContext, IDtoMapperConfig dtoMapperConfig)
        {
            _customFieldManager = customFieldManager;
            _dtoCustomFieldsCorrector = dtoCustomFieldsCorrector;
            _dtoListFieldsCorrector = dtoListFieldsCorrector;
            _requestContext = requestContext;
            _mapper = dtoMapperConfig.AutoMapperInstance;
        }

        public TSingleResponse MapToResponse<TSingleResponse, TEntity>(TEntity entity) where TEntity : class, IEntity
                                                where TSingleResponse : class, IResponseDto, new()
        {
            // AutoMapper runs first so that the custom field, corrector and project id steps below
            // work on an already filled model.
            var model = _mapper.Map<TSingleResponse>(entity);

            var customSpecificDomainEntity = entity as ICustomSpecificDomainEntity;
            var customFieldDto = model as ICustomFieldsDto;
            if (customSpecificDomainEntity != null && customFieldDto != null)
            {
                // The response list is built from the entity's stored CustomValues together with
                // the custom field definitions for TEntity.
                customFieldDto.CustomFields = CustomFieldUtilities.GetCustomFieldsInResponse(customSpecificDomainEntity.CustomValues, _customFieldManager.GetCustomFields<TEntity>());
            }
            // Export requests skip both correctors, so exported rows keep the values exactly as
            // AutoMapper mapped them.
            if (model is ICustomSpecificDto && !_requestContext.IsExportRequest)
            {
                _dtoCustomFieldsCorrector.CorrectResponse<TSingleResponse, TEntity>(model);
            }
            if (EntityExtension.GetEntityCode<TEntity>() == EntityCode.List && !_requestContext.IsExportRequest)
            {
                _dtoListFieldsCorrector.CorrectResponse<TSingleResponse, TEntity>(model);
            }
            if (entity is IDeptSpecificDomainEntity)
            {
                var dept = model as IProjectSpecificDto;
                // The project id is replaced only while it still holds its type default, so a
                // value mapped from the entity is kept.
                if (dept != null && dept.ProjectId == default)
                {
                    dept.ProjectId = _requestContext.ProjId;
                }
            }
            return model;
        }

        public IEnumerable<TSingleResponse> MapToResponse<TSingleResponse, TEntity>(IEnumerable<TEntity> entities) where TEntity : class, IEntity
                                                            where TSingleResponse : class, IResponseDto, new()
        {
            // Select is deferred, so each enumeration maps again and reruns the correctors; the
            // paged overload below calls ToList to map once.
            return entities.Select(MapToResponse<TSingleResponse, TEntity>);
        }

        public TEntity MapFromRequest<TEntity, TRequest>(TRequest dto) where TEntity : class, IEntity, new()
                                                                            where TRequest : class, IRequestDto
        {
            // A new entity is created for each DTO, so the list overload yields independent
            // entities.
            return MapFromRequest(dto, new TEntity());
        }

        public IEnumerable<TEntity> MapFromRequest<TEntity, TRequest>(IEnumerable<TRequest> listDto) where TEntity : class, IEntity, new()
                                                        where TRequest : class, IRequestDto
        {
            return listDto.Select(MapFromRequest<TEntity, TRequest>);
        }

        public TEntity MapFromRequest<TEntity, TRequest>(TRequest dto, TEntity destinationEntity)
            where TEntity : class, IEntity, new()
            where TRequest : class, IRequestDto
        {
            // The correctors run before mapping, so any change they make to the DTO is what
            // AutoMapper then reads.
            if (dto is ICustomSpecificDto)
            {
                _dtoCustomFieldsCorrector.CorrectRequest<TEntity, TRequest>(dto);
            }

            // Unlike the response path, which checks the entity code of TEntity, this test uses
            // the runtime type of the destination instance.
            if (destinationEntity is List)
            {
                _dtoListFieldsCorrector.CorrectRequest<TEntity, TRequest>(dto);
            }

            try
            {
                _mapper.Map(dto, destinationEntity);
            }
            catch (AutoMapperMappingException amme)
            {
                // Callers get the exception raised inside the mapping, for example by a value
                // resolver, instead of the AutoMapper wrapper; without an inner exception the
                // wrapper is rethrown as is.
                if (amme.InnerException != null)
                {
                    throw amme.InnerException;
                }
                throw;
            }

            var customSpecificDomainEntity = destinationEntity as ICustomSpecificDomainEntity;
            var customFieldDto = dto as ICustomFieldsDto;

            // Without custom field data on both sides, CustomValues is left exactly as AutoMapper
            // left it.
            if (customSpecificDomainEntity == null || customFieldDto == null || customFieldDto.CustomFields == null)
            {
                return destinationEntity;
            }

            foreach (var customField in _customFieldManager.GetCustomFields<TEntity>())
            {
                // Definition numbers are one-based: the field with Id "Custom3" is written to
                // CustomValues[2]. Fields missing from the DTO keep their current value, and if an
                // Id appears twice the first entry wins.
                var customFieldId = $"Custom{customField.Number}";
                if (customFieldDto.CustomFields.Any(x => x.Id == customFieldId))
                {
                    customSpecificDomainEntity.CustomValues[customField.Number - 1] = customFieldDto.CustomFields.First(x => x.Id == customFieldId).Value;
                }
            }

            return destinationEntity;
        }

        public Expression<Func<TTo, bool>> MapExpression<TFrom, TTo>(Expression<Func<TFrom, bool>> expression)
        {
            // A null filter passes through as null, so callers can forward an optional filter
            // without checking it first.
            if (expression is null)
                return null;

            return _mapper.Map<Expression<Func<TFrom, bool>>, Expression<Func<TTo, bool>>>(expression);
        }

        public Expression<Func<TTo, TKey>> MapExpression<TFrom, TTo, TKey>(Expression<Func<TFrom, TKey>> expression)
        {
            if (expression is null)
                return null;

            return _mapper.Map<Expression<Func<TFrom, TKey>>, Expression<Func<TTo, TKey>>>(expression);
        }

        public IEnumerable<ISortingParams<TTo>> MapSorting<TFrom, TTo>(IEnumerable<ISortingParams<TFrom>> sortingParams)
            where TFrom : class, IResponseDto
            where TTo : class, IEntity
        {
            // Each sort key is translated with object as its key type, and ToList makes the whole
            // translation happen at once.
            return sortingParams.Select(srt => new SortingParams<TTo>
            {
                Ascending = srt.Ascending,
                Key = MapExpression<TFrom, TTo, object>(srt.Key),
                CustomNumeric = srt.CustomNumeric,
                CustomDate = srt.CustomDate
            }).ToList();
        }

        public ralbeRio.Service.Entity.Common.CollectionResponseBase<TSingleResponse> MapToResponse<TSingleResponse, TEntity>(
            IEnumerable<TEntity> entities, IPagingParams pagingRequest, int total)
            where TEntity : class, IEntity
            where TSingleResponse : class, IResponseDto, new()
        {
            // The total passed in is the overall count for paging, not the size of this page.
            return CollectionResponseCreator.GetResponse(MapToResponse<TSingleResponse, TEntity>(entities).ToList(),
                pagingRequest, total);
        }

        /// <summary>
        /// A plain AutoMapper call that adds none of the corrector, custom field or project id
        /// steps.
        /// </summary>
        public TTo Map<TFrom, TTo>(TFrom entity) =>
            _mapper.Map<TFrom, TTo>(entity);
    }
}
