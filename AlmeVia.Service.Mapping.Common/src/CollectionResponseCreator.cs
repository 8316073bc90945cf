using System;
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common.Contracts;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Mapping.Common
{
    public static class CollectionResponseCreator
    {
        /// <summary>
        /// Generates a collection response to be the ouput from the API Service
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="results">Results (data) returned from the Service</param>
        /// <param name="pagingRequest">The paging request that is being responded to</param>
        /// <param name="total">Total entities possible in the collection (to be used in paging in the UI)</param>
        /// <param name="permissions">Permissions is an optoinal parameter that defines the logged in users permissions against the collection</param>
        /// <returns></returns>
        public static CollectionResponseBase<T> GetResponse<T>(IEnumerable<T> results, IPagingParams pagingRequest, int total, Permissions permissions = null) 
                                                                                                   where T : class, IResponseDto
        {
            // A null results sequence becomes an empty array, so callers always receive a non-null
            // Results and a Count of zero.
            var resultsArray = results != null ? results.ToArray() : new List<T>().ToArray();
            // Count is the size of this page only, while Total is the caller's figure for the
            // whole match; for example, 20 of 134 gives Count 20 and Total 134.
            var resultsSetMetadata = new ResultSetMetadata()
                        {
                            Count = results != null ? resultsArray.Count() : 0,
                            Total = total
                        };

            // Without a paging request, Offset and Limit keep their defaults instead of being read
            // from the request.
            if (pagingRequest != null)
            {
                // A missing offset is reported as 0, the start of the collection.
                resultsSetMetadata.Offset = pagingRequest.Offset.HasValue ? pagingRequest.Offset.Value : 0;
                resultsSetMetadata.Limit = pagingRequest.Limit;
            }

            // Permissions may be null here because the parameter is optional.
            var metaData = new CollectionResponseMetadata(resultsSetMetadata, permissions);

            var collection = new CollectionResponseBase<T>()
                                 {
                                     Results = resultsArray,
                                     Metadata = metaData
                                 };

            return collection;
        }
    }
}
