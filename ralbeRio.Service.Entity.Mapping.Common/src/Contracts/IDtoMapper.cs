/*
 * Declares mappings in both directions between entity types and DTO types. These include filter,
 * key and sort expressions written against one type and rewritten for the other. Each new()
 * constraint requires a parameterless constructor on the type being created.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Contracts;

namespace ralbeRio.Service.Contracts
{
    /// <summary>
    /// Maps domain entities to response DTOs and request DTOs to domain entities (custom and list
    /// fields corrected on the way); implemented by ralbeRio.Service.Entity.Mapping.Common.DtoMapper.
    /// </summary>
    public interface IDtoMapper
    {
        TSingleResponse MapToResponse<TSingleResponse, TEntity>(TEntity entity)
            where TEntity : class, IEntity
            where TSingleResponse : class, IResponseDto, new();

        IEnumerable<TSingleResponse> MapToResponse<TSingleResponse, TEntity>(IEnumerable<TEntity> entities)
            where TEntity : class, IEntity
            where TSingleResponse : class, IResponseDto, new();

        /// <summary>
        /// Takes the total as a separate argument, next to the paging parameters, for the
        /// collection response it builds.
        /// </summary>
        CollectionResponseBase<TSingleResponse> MapToResponse<TSingleResponse, TEntity>(IEnumerable<TEntity> entities, IPagingParams pagingRequest, int total)
            where TEntity : class, IEntity
            where TSingleResponse : class, IResponseDto, new();

        TEntity MapFromRequest<TEntity, TRequest>(TRequest dto)
            where TEntity : class, IEntity, new()
            where TRequest : class, IRequestDto;

        IEnumerable<TEntity> MapFromRequest<TEntity, TRequest>(IEnumerable<TRequest> listDto)
            where TEntity : class, IEntity, new()
            where TRequest : class, IRequestDto;

        /// <summary>
        /// Maps onto the given destinationEntity instead of a new one, yet TEntity still needs
        /// new() like the other overloads.
        /// </summary>
        TEntity MapFromRequest<TEntity, TRequest>(TRequest dto, TEntity destinationEntity)
            where TEntity : class, IEntity, new()
            where TRequest : class, IRequestDto;

        /// <summary>
        /// Neither MapExpression overload constrains its type arguments, unlike MapSorting.
        /// </summary>
        Expression<Func<TTo, bool>> MapExpression<TFrom, TTo>(Expression<Func<TFrom, bool>> expression);

        Expression<Func<TTo, TKey>> MapExpression<TFrom, TTo, TKey>(Expression<Func<TFrom, TKey>> expression);

        /// <summary>
        /// Constrained to a DTO source and an entity target, the opposite direction from
        /// MapFromRequest.
        /// </summary>
        IEnumerable<ISortingParams<TTo>> MapSorting<TFrom, TTo>(IEnumerable<ISortingParams<TFrom>> sortingParams)
            where TFrom : class, IResponseDto
            where TTo : class, IEntity;

        /// <summary>
        /// The only member without any type constraints.
        /// </summary>
        TTo Map<TFrom, TTo>(TFrom entity);
    }
}
