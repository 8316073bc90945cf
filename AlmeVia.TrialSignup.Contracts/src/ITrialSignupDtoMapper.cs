/*
 * Contract that maps entities to response DTOs, and request DTOs to new or existing entities.
 */
using AlmeVia.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Contracts;

namespace AlmeVia.TrialSignup.Contracts
{
    public interface ITrialSignupDtoMapper
    {
        /// <summary>
        /// Builds a response DTO from an entity; the new() constraint lets implementations create
        /// the DTO.
        /// </summary>
        TSingleResponse MapToResponse<TSingleResponse, TEntity>(TEntity entity)
            where TSingleResponse : class, IResponseDto, new()
            where TEntity : class, IEntity;

        TEntity MapFromRequest<TEntity, TRequest>(TRequest dto)
            where TEntity : class, IEntity, new()
            where TRequest : class, IRequestDto;

        /// <summary>
        /// Maps onto an entity the caller supplies, so an existing instance can be updated in
        /// place.
        /// </summary>
        TEntity MapFromRequest<TEntity, TRequest>(TRequest dto, TEntity destinationEntity)
            where TEntity : class, IEntity, new()
            where TRequest : class, IRequestDto;
    }
}
