/*
 * Clears the required flag on a fixed set of creation, update and user-name fields in a metadata
 * list. Names are matched ignoring case under the current culture, so "dateopened" matches
 * "DateOpened". Fields not in the set keep their flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common.Domain;
using ServiceStack.Common.Extensions;

namespace ralbeRio.Service.Integration
{
    public static class IntegrationConstants
    {
        private static readonly string[] NotRequiredFields = new[] { "DateOpened", "OpenedBy", "OpenedByName", "OpenedByCompany", "DateUpdated", "DateCreated", "UserName" };

        public static void SetFieldsNotRequired(IEnumerable<Metadata> fields)
        {
            // Changes are made to the elements as they are enumerated here; nothing is returned.
            fields.Where(x => NotRequiredFields.Contains(x.Name, StringComparer.CurrentCultureIgnoreCase)).ForEach(x => x.IsRequired = false);
        }

    }
}
