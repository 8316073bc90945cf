/*
 * Repository contract for Validation entities keyed by int, with two read queries that both take a
 * project id.
 */
using System.Collections.Generic;

using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface IValidationRepository : IDataRepository<Validation, int>
    {
        IEnumerable<Validation> SpGetLookUpsByEntity(string appCode, int projectId, string entityCode);

        /// <summary>
        /// Returns FieldForBasedChoice records rather than Validation entities, selected by project
        /// id and form name.
        /// </summary>
        IEnumerable<FieldForBasedChoice> SpGetFieldsListForBasedChoice(int projId, string formName);
    }
}
