using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.Release
{
    using Domain = ZALNETIA.Common.Domain;

    /// <summary>
    /// Walks the release tree through ParentId, level by level.
    /// </summary>
    internal static class ReleaseTree
    {
        /// <summary>
        /// All releases below the given one (children, their children, ...), not the release
        /// itself. Each id is visited once, so a broken ParentId loop cannot hang the walk.
        /// </summary>
        public static List<Domain.Release> GetDescendants(IReleaseRepository releaseRepository, int releaseId)
        {
            var result = new List<Domain.Release>();
            var seen = new HashSet<int> { releaseId };
            var parentIds = new[] { releaseId };
            while (parentIds.Length > 0)
            {
                var ids = parentIds.Select(i => (int?)i).ToArray();
                var level = releaseRepository.GetCollection(r => ids.Contains(r.ParentId))
                    .Where(r => seen.Add(r.Id))
                    .ToList();
                result.AddRange(level);
                parentIds = level.Select(r => r.Id).ToArray();
            }

            return result;
        }
    }
}
