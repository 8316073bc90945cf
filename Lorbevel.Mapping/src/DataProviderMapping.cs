/*
 * Wraps one AutoMapper mapper that is built once in the constructor, with expression mapping
 * enabled and the profiles from TestRunnerDataProfile's assembly registered. Single objects and
 * sequences both go through that mapper.
 */
using AutoMapper;
using AutoMapper.Extensions.ExpressionMapping;
using Lorbevel.Mapping.Profiles;
using System.Collections.Generic;
using System.Linq;

namespace Lorbevel.Mapping
{
    public class DataProviderMapping: IDataProviderMapper
    {
        private readonly IMapper _mapper;
        public DataProviderMapping()
        {
            var config = new MapperConfiguration(cfg =>
            {
                cfg.AddExpressionMapping();

                // profiles
                cfg.AddMaps(typeof(TestRunnerDataProfile));
            });

            _mapper = config.CreateMapper();
        }

        public TTo Map<TFrom, TTo>(TFrom entity)
        {
            return _mapper.Map<TFrom, TTo>(entity);
        }

        public IEnumerable<TTo> MapCollection<TFrom, TTo>(IEnumerable<TFrom> entities)
        {
            // Deferred: entities are mapped only when the result is enumerated, and again on each
            // enumeration.
            return entities.Select(Map<TFrom, TTo>);
        }
    }
}
