/*
 * Stores validation entries through stored procedures instead of plain ORM inserts. Add calls the
 * add procedure and uses its return value as the new id, reading the row back on the same
 * connection. The two lookup methods run read-only procedures and return their result sets as
 * domain objects. The global settings provider supplies the application code for the field-list
 * query.
 */
using System.Collections.Generic;
using ServiceStack.OrmLite;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Core.Repository.StoredProcedures;

namespace ZALNETIA.Core.Repository.Repositories
{
    /// <summary>
    /// Validation Data Repository
    /// </summary>
    public class ValidationRepository : DataRepositoryBaseWithIntIdWithMapping<Validation, TableValidation>, IValidationRepository
    {
        #region [Fields]

        private readonly IConnectionProvider _connectionProvider;
        private readonly IDomainMapper _mapper;
        /// <summary>
        /// Supplies the application code for SpGetFieldsListForBasedChoice. Add and
        /// SpGetLookUpsByEntity take their app code from the caller instead.
        /// </summary>
        private readonly IGlobalSettingsProvider _globalSettingsProvider;

        #endregion [Fields]
        #region [Constructor]

        /// <summary>
        /// Creates an instance of <see cref="ValidationRepository"/>.
        /// </summary>
        public ValidationRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, Contracts.Caching.IQacRepositoryCache qacRepositoryCache, IGlobalSettingsProvider globalSettingsProvider) : base(connectionProvider, mapper, qacRepositoryCache)
        {
            _connectionProvider = connectionProvider;
            _mapper = mapper;
            _globalSettingsProvider = globalSettingsProvider;
        }

        #endregion [Constructor]

        #region [Insert Methods]

        /// <summary>
        /// A nonzero return value from the procedure is taken as the new validation id. That row is
        /// loaded with GetById and mapped to a Validation. A return value of zero yields null.
        /// </summary>
        public override Validation Add(Validation entity)
        {
            Validation result = null;
            using (var connection = _connectionProvider.GetWriteConnection())
            {
                // The IsNonStandard flag is sent as "Y" or "N" rather than as a boolean. Arguments
                // are passed by position, so their order must match the procedure's parameter
                // list.
                var valId = StoredProcedures.StoredProcedures.SpAddValidations(connection, entity.AppCode, entity.ProjectId, entity.ValidationType, entity.Code, entity.Description, entity.Grouping1, entity.Grouping2, entity.SortOrder, entity.UpdateUserId, entity.IsNonStandard ? "Y" : "N", entity.Description2).ExecuteReturnRetval();
                if (valId != 0)
                {
                    // The read happens on the write connection that did the insert, before that
                    // connection is disposed.
                    result = _mapper.Map<TableValidation, Validation>(connection.GetById<TableValidation>(valId));
                }
            }
            return result;
        }
        public IEnumerable<Validation> SpGetLookUpsByEntity(string appCode, int projectId, string entityCode)
        {
            using (var connection = _connectionProvider.GetReadConnection())
            {
                // The result list is built inside the using block, while the connection is still
                // open.
                return StoredProcedures.StoredProcedures.SpGetLookUpsByEntity(connection, appCode, projectId, entityCode).ExecuteReturnList<Validation>();
            }
        }
        public IEnumerable<FieldForBasedChoice> SpGetFieldsListForBasedChoice(int projId, string formName)
        {
            using (var connection = _connectionProvider.GetReadConnection())
            {
                // The app code comes from global settings, not from the caller, and the last
                // argument is always 0.
                return StoredProcedures.StoredProcedures.SpGetFieldsListForBasedChoice(connection, projId, formName, _globalSettingsProvider.AppCode, 0).ExecuteReturnList<FieldForBasedChoice>();
            }
        }
        #endregion Insert
    }
}
