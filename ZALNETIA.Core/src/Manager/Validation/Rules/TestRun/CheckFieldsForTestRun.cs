/*
 * Checks that a TestRun's ids, counters and run time are not negative, using FluentValidation
 * rules that are rebuilt on each call. Check first clears the rules held on this validator
 * instance. Each private helper then adds a "greater than or equal to 0" rule only when
 * ValidationHelper.CheckIfValidationNeeded returns true for that property and the new/old pair.
 * Validate runs whatever rules were added, and every failure is joined into one exception. The
 * nullable ids are guarded with When(HasValue), so a null id passes, and the list overload ignores
 * the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ServiceStack.FluentValidation;

namespace ZALNETIA.Core.Manager.Validation.Rules.TestRun
{
    /// <summary>
    /// Rules for testRun
    /// </summary>
    public class CheckFieldsForTestRun : AbstractValidator<Common.Domain.TestRun>, IValidationRule<Common.Domain.TestRun>
    {
        public void Check(Common.Domain.TestRun newEntity, Common.Domain.TestRun oldEntity)
        {
            // A null new entity adds no rules and throws nothing.
            if (newEntity == null)
            {
                return;
            }

            // Rules accumulate on the validator instance, so clearing them must come before the
            // helpers run. Without it, rules added for fields that needed checking on an earlier
            // call would be applied again to this entity.
            ClearAllRules();

            CheckTestSetId(newEntity, oldEntity);
            CheckTestConfigId(newEntity, oldEntity);
            CheckReleaseId(newEntity, oldEntity);
            CheckRunByHostId(newEntity, oldEntity);
            CheckNbrTests(newEntity, oldEntity);
            CheckNbrPassed(newEntity, oldEntity);
            CheckNbrFailed(newEntity, oldEntity);
            CheckNbrBlocked(newEntity, oldEntity);
            CheckNbrAwaitingRun(newEntity, oldEntity);
            CheckRunTime(newEntity, oldEntity);
            CheckScheduleId(newEntity, oldEntity);

            // Only the rules added during this call are evaluated. If no helper added a rule, the
            // result is valid and nothing is thrown.
            var validateRes = Validate(newEntity);
            if (!validateRes.IsValid)
            {
                // Every failed rule contributes its message, separated by "; ". For example,
                // NbrTests = -1 and NbrFailed = -3 together yield one exception whose text holds
                // both messages.
                throw new Exception(string.Join("; ", validateRes.Errors.Select(x => x.ErrorMessage)));
            }
        }

        private void CheckTestSetId(Common.Domain.TestRun newEntity, Common.Domain.TestRun oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.TestSetId))
            {
                // {ComparisonValue} in the message is filled with the 0 passed to
                // GreaterThanOrEqualTo.
                RuleFor(x => x.TestSetId).GreaterThanOrEqualTo(0).WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.");
            }
        }

        private void CheckTestConfigId(Common.Domain.TestRun newEntity, Common.Domain.TestRun oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.TestConfigId))
            {
                // The When guard makes a null TestConfigId pass. Only a value below zero fails.
                RuleFor(x => x.TestConfigId).GreaterThanOrEqualTo(0).When(x => x.TestConfigId.HasValue).WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.");
            }
        }

        private void CheckReleaseId(Common.Domain.TestRun newEntity, Common.Domain.TestRun oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.ReleaseId))
            {
                RuleFor(x => x.ReleaseId).GreaterThanOrEqualTo(0).When(x => x.ReleaseId.HasValue).WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.");
            }
        }

        private void CheckRunByHostId(Common.Domain.TestRun newEntity, Common.Domain.TestRun oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.HostId))
            {
                RuleFor(x => x.HostId).GreaterThanOrEqualTo(0).When(x => x.HostId.HasValue).WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.");
            }
        }

        private void CheckNbrTests(Common.Domain.TestRun newEntity, Common.Domain.TestRun oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.NbrTests))
            {
                // The count fields have no When guard, so their rules are applied whenever the
                // helper says validation is needed.
                RuleFor(x => x.NbrTests).GreaterThanOrEqualTo(0).WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.");
            }
        }
        private void CheckNbrPassed(Common.Domain.TestRun newEntity, Common.Domain.TestRun oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.NbrPassed))
            {
                RuleFor(x => x.NbrPassed).GreaterThanOrEqualTo(0).WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.");
            }
        }

        private void CheckNbrFailed(Common.Domain.TestRun newEntity, Common.Domain.TestRun oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.NbrFailed))
            {
                RuleFor(x => x.NbrFailed).GreaterThanOrEqualTo(0).WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.");
            }
        }

        private void CheckNbrBlocked(Common.Domain.TestRun newEntity, Common.Domain.TestRun oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.NbrBlocked))
            {
                RuleFor(x => x.NbrBlocked).GreaterThanOrEqualTo(0).WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.");
            }
        }

        private void CheckNbrAwaitingRun(Common.Domain.TestRun newEntity, Common.Domain.TestRun oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.NbrAwaitingRun))
            {
                RuleFor(x => x.NbrAwaitingRun).GreaterThanOrEqualTo(0).WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.");
            }
        }
        private void CheckRunTime(Common.Domain.TestRun newEntity, Common.Domain.TestRun oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.RunTime))
            {
                RuleFor(x => x.RunTime).GreaterThanOrEqualTo(0).WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.");
            }
        }

        private void CheckScheduleId(Common.Domain.TestRun newEntity, Common.Domain.TestRun oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.ScheduleId))
            {
                // A null ScheduleId passes here. Whether a non-zero id refers to an existing
                // schedule is checked separately by CheckScheduleIdForTestRun.
                RuleFor(x => x.ScheduleId).GreaterThanOrEqualTo(0).When(x => x.ScheduleId.HasValue).WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.");
            }
        }

        /// <summary>
        /// The list of other new entities is not used; this overload only forwards to the
        /// single-entity check.
        /// </summary>
        public void Check(Common.Domain.TestRun newEntity, Common.Domain.TestRun oldEntity, List<Common.Domain.TestRun> newEntities)
        {
            Check(newEntity, oldEntity);
        }
    }
}
