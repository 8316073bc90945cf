/*
 * Converts between request and response DTOs and entities through one AutoMapper instance per
 * mapper object. Expression mapping is enabled in its configuration. Request mapping can fill a
 * new entity or overwrite an existing one.
 */
using AutoMapper;
using AutoMapper.Extensions.ExpressionMapping;
using ZALNETIA.Common.Contracts;
using AlmeVia.Service.Entity.Common.Interfaces;
using AlmeVia.TrialSignup.Contracts;

namespace AlmeVia.TrialSignup.Service.Entity.Mapping
{
    public class TrialSignupDtoMapper : ITrialSignupDtoMapper
    {
        private readonly IMapper _mapper;

        public TrialSignupDtoMapper()
        {
            var mappingConfiguration = new MapperConfiguration(cfg =>
            {
                cfg.AddExpressionMapping();
                // Scans the whole assembly holding this profile, so any other profiles in it are
                // registered too.
                cfg.AddMaps(typeof(TrialSignupProfile));
            });
            _mapper = mappingConfiguration.CreateMapper();
        }

        public TSingleResponse MapToResponse<TSingleResponse, TEntity>(TEntity entity)
            where TSingleResponse : class, IResponseDto, new()
            where TEntity : class, IEntity
        {
            // Works only for type pairs that have a map in the configuration.
            return _mapper.Map<TSingleResponse>(entity);
        }

        public TEntity MapFromRequest<TEntity, TRequest>(TRequest dto)
            where TEntity : class, IEntity, new()
            where TRequest : class, IRequestDto
        {
            // Hands a fresh entity to the overload below, so both paths share one mapping step.
            return MapFromRequest<TEntity, TRequest>(dto, new TEntity());
        }

        public TEntity MapFromRequest<TEntity, TRequest>(TRequest dto, TEntity destinationEntity)
            where TEntity : class, IEntity, new()
            where TRequest : class, IRequestDto
        {
            // Writes into the given instance, which is returned as is, not copied.
            _mapper.Map(dto, destinationEntity);
            return destinationEntity;
        }
    }
}
