/*
 * Parses a sorting string such as "Name asc, Date desc" into field-to-direction pairs. The factory
 * builds sorting params for the SOAP object type from these, and they are mapped onto the entity
 * type. A blank string, or one with no fields, gives null, meaning no sorting.
 */
using System.Collections.Generic;
using System.Linq;
using welvoDor.Service.Contracts;
using ZALNETIA.Common.Contracts;
using ServiceStack.Common;
using welvoDor.Service.Entity.Common.DataObjects.Interfaces;

namespace welvoDor.Service.Common
{
    public class SortingParamsCreator : ISortingParamsCreator
    {
        private readonly IDtoMapper _mapper;
        private readonly ISortingParamsFactory _sortingParamsFactory;

        public SortingParamsCreator(IDtoMapper mapper, ISortingParamsFactory sortingParamsFactory)
        {
            _mapper = mapper;
            _sortingParamsFactory = sortingParamsFactory;
        }

        public IEnumerable<ISortingParams<TEntity>> GetSortingParams<TEntity, TSoapObject>(string sorting) 
            where TEntity : class, IEntity, new() where TSoapObject : class, ISoapObject, new()
        {
            if (string.IsNullOrWhiteSpace(sorting))
            {
                return null;
            }

            var parts = sorting.Split(new[] {","}, System.StringSplitOptions.RemoveEmptyEntries);

            if (parts.IsEmpty())
            {
                return null;
            }

            // Keys are field names as written and values are true for ascending, so "Name asc,
            // Date desc" gives Name true and Date false.
            var dict = new Dictionary<string, bool>();

            foreach (var part in parts)
            {
                var sortingPart = part.Trim().Split(new[] {" "}, System.StringSplitOptions.RemoveEmptyEntries);

                if (sortingPart.IsEmpty())
                {
                    continue;
                }

                // A second word containing "desc" in any case means descending; a missing or other
                // second word means ascending, and any later words are ignored.
                var isDesc = sortingPart.Length > 1 && sortingPart[1].ToLower().Contains("desc");

                // A repeated field keeps its first direction; keys are compared case-sensitively,
                // so "Name" and "name" are kept as separate fields.
                if (!dict.ContainsKey(sortingPart[0]))
                {
                    dict.Add(sortingPart[0], !isDesc);
                }
            }

            var result = _sortingParamsFactory.CreateSortingParams<TSoapObject>(dict);
            return _mapper.MapSorting<TSoapObject, TEntity>(result).ToList();
        }
    }
}
