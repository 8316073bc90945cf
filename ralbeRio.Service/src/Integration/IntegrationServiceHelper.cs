/*
 * Drops ID and import-tracking fields from an entity's field list. Each of the two known entity
 * codes has its own name list, and any other code gets its list back unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common.Domain;

namespace ralbeRio.Service.Integration
{
    public static class IntegrationServiceHelper
    {
        private static readonly string[] FilterFieldsBugs = new string[] { "BugId", "FolderId", "ImportId", "OriginalId" };
        private static readonly string[] FilterFieldsRequirements = new string[] { "FolderId", "FunctSpecId", "ImportId", "OriginalId" };

        /// <summary>
        /// The entity code is lower-cased before the switch, so "Bugs" takes the "bugs" branch.
        /// Field names are compared ignoring case. A known code yields a new list; an unknown code
        /// returns the same instance that was passed in.
        /// </summary>
        internal static List<Metadata> FilterFields(string entityCode, List<Metadata> fields)
        {
            switch (entityCode.ToLower())
            {
                case "bugs":
                    return fields.Where(x => FilterFieldsBugs.Contains(x.Name, StringComparer.CurrentCultureIgnoreCase) == false).ToList();
                case "functionalspecs":
                    return fields.Where(x => FilterFieldsRequirements.Contains(x.Name, StringComparer.CurrentCultureIgnoreCase) == false).ToList();
            }
            return fields;
        }
    }
}
