/*
 * Holds the project id used in cache keys and a flag for bypassing the cache.
 */
using ZALNETIA.Core.Contracts.Caching;

namespace ZALNETIA.Caching
{
    public class CachingContext : ICachingContext
    {
        public int ProjectId { get; set; }

        public bool NoCache { get; set; }
    }
}
