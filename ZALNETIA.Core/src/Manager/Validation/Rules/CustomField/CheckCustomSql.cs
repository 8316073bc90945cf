/*
 * Rejects a custom field whose CustomSql the custom SQL repository reports as invalid, by throwing
 * an Exception; fields without SQL pass.
 */
using System;

using ZALNETIA.Common.Domain;

using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.Validation.Rules.CustomField {

    public class CheckCustomSql : ValidationsBase<ZALNETIA.Common.Domain.CustomField> {

        private readonly ICustomSQLRepository _customSqlRepository;

        public CheckCustomSql(ICustomSQLRepository customSqlRepository) {
            _customSqlRepository = customSqlRepository;
        }

        public override void Check(ZALNETIA.Common.Domain.CustomField newEntity, ZALNETIA.Common.Domain.CustomField oldEntity) {
            // A null entity, or SQL that is null, empty or only whitespace, is skipped, so the
            // repository is never asked about blank text.
            if (string.IsNullOrWhiteSpace(newEntity?.CustomSql)) {
                return;
            }

            var isValid = _customSqlRepository.IsSqlValid(newEntity.CustomSql, null);
            if (!isValid) {
                throw new Exception("An entered custom SQL is invalid and cannot be executed, please retry.");
            }
        }

    }

}
