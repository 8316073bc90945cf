/*
 * Extends the generic CRUD and paged-query contract for Bug entities with status and
 * custom-field-name lookups.
 */
using System.Collections.Generic;
using zenriVia.Application.DataObjects;

namespace zenriVia.Application.Services.Interfaces
{
    public interface IDefectsService : IGenericService<Bug>
    {
        List<string> GetStatuses();
        string[] GetCustomFieldNames();
    }
}
