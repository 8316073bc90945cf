/*
 * Rejects a Test whose Priority is not a known code of the "TestPriority" kind for the test's
 * project, using the lookup inherited from CommonValidationsBase. A null test, a blank priority,
 * or an update that keeps the old priority passes without a lookup; a failed lookup throws.
 */
using System;
using System.Collections.Generic;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.Validation.Rules.Test
{
	public class CheckPriority : CommonValidationsBase, IValidationRule<Common.Domain.Test>
	{
		public CheckPriority(IValidationRepository validationRepository, IGlobalSettingsProvider globalSettingsProvider)
			: base(validationRepository, globalSettingsProvider)
		{
		}

		public void Check(Common.Domain.Test newEntity, Common.Domain.Test oldEntity)
		{
			if (newEntity == null)
			{
				return;
			}

			if (oldEntity != null && newEntity.Priority == oldEntity.Priority)
			{
				return;
			}

			if (!string.IsNullOrWhiteSpace(newEntity.Priority))
			{
				if (!IsValidValidationCode(newEntity.ProjectId, "TestPriority", newEntity.Priority, null))
				{
					throw new Exception($"Invalid Priority Code ('{newEntity.Priority}'), please try again.");
				}
			}
		}

		/// <summary>
		/// The list of other new entities is ignored; each test is checked on its own.
		/// </summary>
		public void Check(Common.Domain.Test newEntity, Common.Domain.Test oldEntity, List<Common.Domain.Test> newEntities)
		{
			Check(newEntity, oldEntity);
		}
	}
}
