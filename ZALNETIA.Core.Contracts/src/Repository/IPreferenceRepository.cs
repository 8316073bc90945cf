/*
 * Adds a query that takes a plain DateTime, not a DateTimeOffset, and returns LastPreferenceUpdate
 * rows.
 */
using System;
using System.Collections.Generic;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface IPreferenceRepository : IDataRepository<Preference, int>
    {
        IEnumerable<LastPreferenceUpdate> SpGetLastPreferenceUpdates(DateTime date);
    }
}
