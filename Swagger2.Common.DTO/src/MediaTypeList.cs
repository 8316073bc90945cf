/*
 * Add skips values already present, but it hides List.Add rather than overriding it, so AddRange,
 * Insert and List<string>-typed callers still add duplicates.
 */
using System.Collections.Generic;

namespace Swagger2.Common.DTO
{
    public class MediaTypeList : List<string>
    {
        public new void Add(string item)
        {
            if (Contains(item))
                return;
            base.Add(item);
        }
    }
}
