using System;
using System.Linq;
using ZALNETIA.Common.Domain;

namespace ralbeRio.Service
{
    /// <summary>
    /// Filter names the UI shows itself and users may not save: "(No Filter)" is the caption of the
    /// filter id 0 in the filter selectors (Reports/ReportFieldValuesService.cs, Reports/ReportService.cs),
    /// so a saved filter of that name would be indistinguishable from no filter.
    /// </summary>
    internal static class ReservedFilters
    {
        private static readonly string[] ReservedNames = { "(No Filter)" };

        internal static bool IsNameReserved(string title)
        {
            if (string.IsNullOrWhiteSpace(title))
            {
                return false;
            }

            return ReservedNames.Any(x => string.Equals(x, title.Trim(), StringComparison.OrdinalIgnoreCase));
        }

        internal static bool IsFilterReserved(Filter filter)
        {
            return filter != null && IsNameReserved(filter.Title);
        }
    }
}
