/*
 * Rejects a TestSet whose ExecutionType is not a known "TestSetExecutionType" code for its
 * project, using the base class lookup. It follows the same order as the test rules: skip null
 * entities, skip unchanged values on update, allow blank values, then look up the code and throw
 * on failure.
 */
using System;
using System.Collections.Generic;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.Validation.Rules.TestSet
{
	public class CheckExecutionTypeForTestSet : CommonValidationsBase, IValidationRule<Common.Domain.TestSet>
	{
		public CheckExecutionTypeForTestSet(IValidationRepository validationRepository, IGlobalSettingsProvider globalSettingsProvider)
			: base(validationRepository, globalSettingsProvider)
		{
		}

		public void Check(Common.Domain.TestSet newEntity, Common.Domain.TestSet oldEntity)
		{
			if (newEntity == null)
			{
				return;
			}

			if (oldEntity != null && newEntity.ExecutionType == oldEntity.ExecutionType)
			{
				return;
			}

			// Blank execution types are allowed and never reach the code lookup.
			if (string.IsNullOrWhiteSpace(newEntity.ExecutionType))
			{
				return;
			}

			if (!IsValidValidationCode(newEntity.ProjectId, "TestSetExecutionType", newEntity.ExecutionType, null))
			{
				throw new Exception($"Invalid execution type: ('{newEntity.ExecutionType}'), please try again.");
			}
		}

		public void Check(Common.Domain.TestSet newEntity, Common.Domain.TestSet oldEntity, List<Common.Domain.TestSet> newEntities)
		{
			Check(newEntity, oldEntity);
		}
	}
}
