/*
 * Translates between domain entities and API DTOs through one AutoMapper instance, then adjusts
 * the mapped result with data the mapper cannot supply. Responses get custom field values,
 * per-entity read, update and delete flags, and folder fields that depend on folder read access.
 * Paged collections also get type-level permissions and are wrapped by CollectionResponseCreator.
 * Requests are mapped onto an entity, AutoMapper errors are unwrapped, and custom field values are
 * copied into the entity's CustomValues array by matching ids of the form Custom{Number}.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using AutoMapper;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using AlmeVia.Service.Contracts;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Mapping.Common
{
    public class DtoMapperBase : IDtoMapper
    {
        private readonly ICustomFieldManager _manager;
        private readonly ISecurityProvider _provider;
        private readonly IMapper _mapper;

        public DtoMapperBase(ICustomFieldManager manager, ISecurityProvider provider, IDtoMapperConfig dtoMapperConfig)
        {
            _manager = manager.CheckNullDependency();
            _provider = provider.CheckNullDependency();
            // Every mapping below goes through this instance, so only pairs registered in the
            // configuration's profiles can be mapped.
            _mapper = dtoMapperConfig.AutoMapperInstance;
        }

        public TSingleResponse MapToResponse<TSingleResponse, TEntity>(TEntity entity) where TSingleResponse : class, IResponseDto, new() where TEntity : class, IEntity
        {
            var response = _mapper.Map<TSingleResponse>(entity);

            // Custom fields are filled only when the entity carries values and the DTO can hold
            // them; the field definitions are fetched for TEntity on every call.
            if (entity is ICustomSpecificDomainEntity domainEntity && response is ICustomFieldsDto responseDto)
            {
                responseDto.CustomFields =
                    CustomFieldUtilities.GetCustomFieldsInResponse(domainEntity.CustomValues, 
                                        _manager.GetCustomFields<TEntity>(null, null));
            }

            if (response is IAclGroupDto aclDto)
            {
                // Each flag is checked against this particular entity, so two items of one type
                // can carry different permissions.
                aclDto.__permissions = new Permissions(
                                            _provider.HasAccess<TEntity>(AccessType.Read, entity),
                                            _provider.HasAccess<TEntity>(AccessType.Update, entity),
                                            _provider.HasAccess<TEntity>(AccessType.Delete, entity));
            }

            if (response is IHasFolderDto hasFolderDto)
            {
                // Folder access is checked for the type, not the entity; with it a missing
                // FolderId is reported as 0, and without it both folder fields are cleared.
                if (_provider.HasAccess<TEntity>(AccessType.Read, AccessType.Folders))
                {
                    hasFolderDto.FolderId = hasFolderDto.FolderId ?? 0;
                }
                else
                {
                    hasFolderDto.FolderId = null;
                    hasFolderDto.FolderName = null;
                }
            }

            return response;
        }

        public IEnumerable<TSingleResponse> MapToResponse<TSingleResponse, TEntity>(IEnumerable<TEntity> entities)
            where TSingleResponse : class, IResponseDto, new() where TEntity : class, IEntity
        {
            // Select is deferred, so each item is mapped, with its access checks, only when the
            // result is enumerated, and again on each enumeration.
            return entities.Select(MapToResponse<TSingleResponse, TEntity>);
        }

        /// <summary>
        /// Maps a paged collection of entities to a paged collection of their corresponding Dtos.
        /// </summary>
        /// <typeparam name="TSingleResponse">The Dto to map to.</typeparam>
        /// <typeparam name="TEntity">The entity to map from.</typeparam>
        /// <param name="entities">The entities to map. Must include only a single page.</param>
        /// <param name="pagingRequest">The paging the request that was received.</param>
        /// <param name="total">Total number of the items matched query.</param>
        /// <returns></returns>
        public CollectionResponseBase<TSingleResponse> MapToResponse<TSingleResponse, TEntity>(IEnumerable<TEntity> entities, IPagingParams pagingRequest, int total)
           where TSingleResponse : class, IResponseDto, new() where TEntity : class, IEntity
        {
            // Collection permissions are checked without an entity, so they describe the user's
            // rights over the type as a whole.
            var permissions = new Permissions(_provider.HasAccess<TEntity>(AccessType.Read),
                                              _provider.HasAccess<TEntity>(AccessType.Update),
                                              _provider.HasAccess<TEntity>(AccessType.Delete));

            // ToList runs the mapping once before wrapping; the metadata count is the size of this
            // page, while total is passed through unchanged.
            return CollectionResponseCreator.GetResponse(this.MapToResponse<TSingleResponse, TEntity>(entities).ToList(), pagingRequest, total, permissions);
        }

        public TEntity MapFromRequest<TEntity, TRequest>(TRequest dto) where TEntity : class, IEntity, new() where TRequest : class, IRequestDto
        {
            return MapFromRequest<TEntity, TRequest>(dto, new TEntity());
        }

        public TEntity MapFromRequest<TEntity, TRequest>(TRequest dto, TEntity destinationEntity)
            where TEntity : class, IEntity, new() where TRequest : class, IRequestDto
        {
            try
            {
                // Mapping onto the given instance leaves properties the profile does not set at
                // their current values.
                _mapper.Map(dto, destinationEntity);
            }
            catch (AutoMapperMappingException mappingException)
            {
                // catches and unwraps AutoMapper exceptions for our exception filter to handle them gracefully
                // got rid of own stack traces (AutoMapper threw our exceptions from elsewhere
                throw mappingException.InnerException ?? mappingException;
            }

            // A request without a CustomFields list leaves the entity's custom values untouched.
            if (!(destinationEntity is ICustomSpecificDomainEntity domainEntity) || 
                !(dto is ICustomFieldsDto hasCustomsDto) ||
                hasCustomsDto.CustomFields == null)
            {
                return destinationEntity;
            }

            var definedCustomFields = _manager.GetCustomFields<TEntity>(null, null);
            foreach (var customField in definedCustomFields)
            {
                var customFieldId = $"Custom{customField.Number}";
                if (hasCustomsDto.CustomFields.Any(x=>x.Id == customFieldId))
                {
                    // Numbers are one-based: a definition with Number 3 matches id Custom3 and
                    // writes index 2; fields absent from the request keep their value, and with
                    // duplicate ids the first one wins.
                    domainEntity.CustomValues[customField.Number - 1] = 
                        hasCustomsDto.CustomFields.First(x=>x.Id == customFieldId).Value;
                }
            }

            return destinationEntity;
        }

        public Expression<Func<TTo, bool>> MapExpression<TFrom, TTo>(Expression<Func<TFrom, bool>> expression)
        {
            // A null filter stays null; otherwise the predicate is rewritten for TTo, which needs
            // the expression mapping enabled in the configuration.
            return expression == null ? null : _mapper.Map<Expression<Func<TFrom, bool>>, Expression<Func<TTo, bool>>>(expression);
        }

        public IEnumerable<TEntity> MapFromRequest<TEntity, TRequest>(IEnumerable<TRequest> listDto)
            where TEntity : class, IEntity, new() where TRequest : class, IRequestDto
        {
            // Each request is mapped onto a new TEntity, lazily, when the result is enumerated.
            return listDto.Select(MapFromRequest<TEntity, TRequest>);
        }
    }
}
