/*
 * Accepts custom SQL on a list custom field only if the SQL repository reports it valid. A null
 * entity, or a null, empty or whitespace CustomSql, skips the check entirely. Unlike the rules
 * that compare with oldEntity, this one checks the SQL again on every save, whether it changed or
 * not.
 */
using System;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.Validation.Rules.ListCustomField
{
	public class CheckCustomSql : ValidationsBase<ZALNETIA.Common.Domain.ListCustomField>
    {
		private readonly ICustomSQLRepository _customSqlRepository;

		public CheckCustomSql(ICustomSQLRepository customSqlRepository)
        {
            _customSqlRepository = customSqlRepository;
        }

        public override void Check(ZALNETIA.Common.Domain.ListCustomField newEntity, ZALNETIA.Common.Domain.ListCustomField oldEntity)
        {
            if (string.IsNullOrWhiteSpace(newEntity?.CustomSql))
            {
                return;
            }

            if (!_customSqlRepository.IsSqlValid(newEntity.CustomSql))
            {
                throw new Exception("An entered custom SQL is invalid and cannot be executed, please retry.");
            }
        }
    }
}
