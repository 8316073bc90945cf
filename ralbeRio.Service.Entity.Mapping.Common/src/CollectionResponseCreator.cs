/*
 * Wraps response DTOs in a collection response whose metadata records the returned count, the
 * caller's total, and, when paging parameters are given, the offset and limit.
 */
using ZALNETIA.Common.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace ralbeRio.Service.Entity.Mapping.Common
{
    public static class CollectionResponseCreator
    {
        public static CollectionResponseBase<T> GetResponse<T>(IEnumerable<T> results, IPagingParams pagingRequest, int total) where T : class, IResponseDto
        {
            // A null sequence becomes an empty array, so Results is never null and Count is 0.
            var resultsArray = results != null ? results.ToArray() : new List<T>().ToArray();
            var resultSetMetadata = new ResultSetMetadata
            {
                Count = results != null ? resultsArray.Count() : 0,
                Total = total
            };
            // Without paging parameters, Offset and Limit are not set here.
            if (pagingRequest != null)
            {
                // A missing offset is reported as 0, while the limit is copied as given.
                resultSetMetadata.Offset = pagingRequest.Offset.HasValue
                    ? pagingRequest.Offset.Value
                    : 0;
                resultSetMetadata.Limit = pagingRequest.Limit;
            }

            CollectionResponseMetadata metadata = new CollectionResponseMetadata {ResultSet = resultSetMetadata};
            var responseDto = new CollectionResponseBase<T>
            {
                Results = resultsArray, 
                Metadata = metadata,
            };

            return responseDto;
        }
    }
}
