/*
 * Rejects a Test whose StatusCode is not a known "TestStatus" code for its project, using the base
 * class lookup. A null test, a blank code, or an unchanged code on update skips the check; an
 * unknown code throws.
 */
using System;
using System.Collections.Generic;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.Validation.Rules.Test
{
	public class CheckStatusCode : CommonValidationsBase, IValidationRule<Common.Domain.Test>
	{
		public CheckStatusCode(IValidationRepository validationRepository, IGlobalSettingsProvider globalSettingsProvider)
			: base(validationRepository, globalSettingsProvider)
		{
		}

		public void Check(Common.Domain.Test newEntity, Common.Domain.Test oldEntity)
		{
			if (newEntity == null)
			{
				return;
			}

			// Comparison is ordinal string equality, so a change of case alone counts as a change
			// and is validated.
			if (oldEntity != null && newEntity.StatusCode == oldEntity.StatusCode)
			{
				return;
			}

			if (!string.IsNullOrWhiteSpace(newEntity.StatusCode))
			{
				if (!IsValidValidationCode(newEntity.ProjectId, "TestStatus", newEntity.StatusCode, null))
				{
					throw new Exception($"Invalid Status Code ('{newEntity.StatusCode}'), please try again.");
				}
			}
		}

		public void Check(Common.Domain.Test newEntity, Common.Domain.Test oldEntity, List<Common.Domain.Test> newEntities)
		{
			Check(newEntity, oldEntity);
		}
	}
}
