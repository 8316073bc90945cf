using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Contracts
{
    /// <summary>
    /// Maps domain entities to response DTOs and request DTOs to domain entities (implemented by
    /// Mapping.Common.DtoMapperBase).
    /// </summary>
    public interface IDtoMapper
    {
        TSingleResponse MapToResponse<TSingleResponse, TEntity>(TEntity entity)
            where TSingleResponse : class, IResponseDto, new() where TEntity : class, IEntity;

        IEnumerable<TSingleResponse> MapToResponse<TSingleResponse, TEntity>(IEnumerable<TEntity> entities)
            where TSingleResponse : class, IResponseDto, new() where TEntity : class, IEntity;

        /// <summary>
        /// Maps one page of entities and wraps it with paging metadata and the collection-level
        /// permissions. Without a paging request (as for a full, unpaged list) Offset and Limit keep
        /// their defaults.
        /// </summary>
        CollectionResponseBase<TSingleResponse> MapToResponse<TSingleResponse, TEntity>(IEnumerable<TEntity> entities, IPagingParams pagingRequest = null, int totalCount = 0)
            where TSingleResponse : class, IResponseDto, new() where TEntity : class, IEntity;

        TEntity MapFromRequest<TEntity, TRequest>(TRequest dto)
            where TEntity : class, IEntity, new() where TRequest : class, IRequestDto;

        /// <summary>
        /// Maps the request onto an existing entity; members the request does not map keep their
        /// values.
        /// </summary>
        TEntity MapFromRequest<TEntity, TRequest>(TRequest dto, TEntity destinationEntity)
            where TEntity : class, IEntity, new() where TRequest : class, IRequestDto;

        IEnumerable<TEntity> MapFromRequest<TEntity, TRequest>(IEnumerable<TRequest> listDto)
            where TEntity : class, IEntity, new() where TRequest : class, IRequestDto;

        Expression<Func<TTo, bool>> MapExpression<TFrom, TTo>(Expression<Func<TFrom, bool>> expression);
    }
}
