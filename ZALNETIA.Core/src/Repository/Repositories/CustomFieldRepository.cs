/*
 * Serves custom-field definitions through the int-keyed mapping repository base and wraps several
 * stored procedures around them. Reads of pick-list values open a read connection, while deletes
 * and moves of field data or grids open a write connection. Each call opens its own connection and
 * disposes it before returning, so no connection or state is shared between calls. Lookups by
 * entity code and group go through the inherited GetCollection filter rather than a stored
 * procedure.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Core.Repository.StoredProcedures;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class CustomFieldRepository : DataRepositoryBaseWithIntIdWithMapping<CustomField, TableCustomField>, ICustomFieldRepository
    {
        private readonly IConnectionProvider _connectionProvider;
        private readonly IDomainMapper _mapper;
        public CustomFieldRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache zalnetiaRepositoryCache) : base(connectionProvider, mapper, zalnetiaRepositoryCache)
        {
            _connectionProvider = connectionProvider;
            _mapper = mapper;

        }

        /// <summary>
        /// The enum's name is sent as the entity code, so a value's C# name must match the code the
        /// stored procedure expects. The rows come back as Combobox items.
        /// </summary>
        public IEnumerable<Combobox> GetFieldBasedValues(EntityCode entityCode, string colName, int projId)
        {
            using var con = _connectionProvider.GetReadConnection();
            return StoredProcedures.StoredProcedures.SpGetFieldBasedValues(con, entityCode.ToString(), projId, colName).ExecuteReturnList<Combobox>();
        }

        /// <summary>
        /// Uses the same stored procedure as GetFieldBasedValues, but passes a list type code in
        /// the entity-code slot. This lets lists share the per-project, per-column lookup.
        /// </summary>
        public IEnumerable<Combobox> GetFieldBasedValuesForLists(string listTypeCode, string colName, int projId)
        {
            using var con = _connectionProvider.GetReadConnection();
            return StoredProcedures.StoredProcedures.SpGetFieldBasedValues(con, listTypeCode, projId, colName).ExecuteReturnList<Combobox>();
        }

        /// <summary>
        /// Runs the delete procedure as a non-query on a write connection. A null linkedId is
        /// passed through to the procedure as is.
        /// </summary>
        public void DeleteFieldBasedValues(string linkedFormName, string linkedColName, int? linkedId)
        {
            using var con = _connectionProvider.GetWriteConnection();
            var spDeleteFieldBasedValues = StoredProcedures.StoredProcedures
                .SpDeleteFieldBasedValues(con, linkedFormName, linkedColName, linkedId)
                .Statement.ExecuteNonQuery();
        }

        /// <summary>
        /// Converts the enum to its name and defers to the string overload, so both overloads
        /// return the same rows for the same code.
        /// </summary>
        public IEnumerable<CustomField> GetCustomField(EntityCode entityCode, int groupId)
        {
            return GetCustomField(entityCode.ToString(), groupId);
        }

        /// <summary>
        /// Returns every custom field whose entity code and group id both match exactly. An unknown
        /// code yields an empty sequence.
        /// </summary>
        public IEnumerable<CustomField> GetCustomField(string entityCode, int groupId)
        {
            return GetCollection(x => x.EntityCode == entityCode && x.GroupId == groupId);
        }

        /// <summary>
        /// Runs SpMoveCustomFieldData as a non-query on a write connection, with the project,
        /// entity code and source and destination field numbers in that order.
        /// </summary>
        public void SpMoveCustomFieldData(int projectId, string entityCode, int sourceFieldNumber, int destinationFieldNumber)
        {
            using var con = _connectionProvider.GetWriteConnection();
            var spMove = StoredProcedures.StoredProcedures.SpMoveCustomFieldData(con, projectId, entityCode, sourceFieldNumber, destinationFieldNumber);
            spMove.DbCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Same as SpMoveCustomFieldData, but for grids, and it also passes the id of the user
        /// making the change.
        /// </summary>
        public void SpMoveCustomFieldGrids(int projectId, string entityCode, int sourceFieldNumber, int destinationFieldNumber, int updateUserId)
        {
            using var con = _connectionProvider.GetWriteConnection();
            var spMove = StoredProcedures.StoredProcedures.SpMoveCustomFieldGrids(con, projectId, entityCode, sourceFieldNumber, destinationFieldNumber, updateUserId);
            spMove.DbCommand.ExecuteNonQuery();
        }
    }
}
