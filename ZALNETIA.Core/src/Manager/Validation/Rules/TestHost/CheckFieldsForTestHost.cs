/*
 * Checks a test host's field values with FluentValidation and rebuilds the rule set on each call.
 * Check skips null entities and bulk actions other than none or edit, then clears earlier rules.
 * Each private helper registers rules for one property when CheckIfValidationNeeded returns true
 * for it. Check then validates once and throws a single exception that joins every error message.
 * The three-argument overload ignores the list and runs the same check.
 */
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ServiceStack.FluentValidation;
using System;
using System.Linq;

namespace ZALNETIA.Core.Manager.Validation.Rules.TestHost
{
    public class CheckFieldsForTestHost
        : AbstractValidator<Common.Domain.TestHost>, IValidationRule<Common.Domain.TestHost>
    {
        private readonly IMetadataManager _metadataManager;

        /// <summary>
        /// Character limits used by the Length rules. Description and HostConfiguration share the
        /// larger limit.
        /// </summary>
        private readonly int HostNameLength = 100;
        private readonly int DescriptionLength = 1048576;
        private readonly int HostConfigurationLength = 1048576;
        private readonly int OSLength = 100;

        private readonly ILorbevelRequestContext _context;

        public CheckFieldsForTestHost(
            IMetadataManager metadataManager
            ,ILorbevelRequestContext context
            )
        {
            _metadataManager = metadataManager;
            _context = context; ;
        }


        public void Check(Common.Domain.TestHost newEntity, Common.Domain.TestHost oldEntity)
        {
            if (newEntity == null)
            {
                return;
            }

            // During bulk actions other than edit, no field rules run.
            if (_context.BulkAction != BulkAction.None && _context.BulkAction != BulkAction.Edit)
            {
                return;
            }

            var fields = _metadataManager.GetProjectFields(EntityCode.TestHosts, _context.ProjId).ToArray();

            // RuleFor adds rules to this same instance, so rules left from an earlier call must be
            // gone before this call's set is built. Otherwise rules registered for earlier
            // entities would also run here.
            ClearAllRules();

            CheckHostName(newEntity, oldEntity);

            CheckDescription(newEntity, oldEntity);

            CheckDeptId(newEntity, oldEntity);

            CheckHostConfiguration(newEntity, oldEntity);

            CheckOS(newEntity, oldEntity);

            // Validate runs only the rules registered in this call. When none were registered, the
            // result is valid.
            var result = Validate(newEntity);
            if (!result.IsValid)
            {
                // All failures are reported together. For example, a blank name and a
                // 120-character OS give two messages joined by "; ".
                throw new Exception(string.Join("; ", result.Errors.Select(x => x.ErrorMessage)));
            }
        }

        private void CheckHostName(Common.Domain.TestHost newEntity, Common.Domain.TestHost oldEntity)
        {
            if (newEntity.CheckIfValidationNeeded(oldEntity, x => x.HostName))
            {
                // Must rejects null, empty and whitespace names, and Length caps them at 100
                // characters. For example, a 120-character name fills the message with MaxLength
                // 100 and TotalLength 120.
                RuleFor(x => x.HostName)
                    .Must(s => !string.IsNullOrWhiteSpace(s))
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.")
                    .Length(0, HostNameLength)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
            }
        }

        private void CheckDescription(Common.Domain.TestHost newEntity, Common.Domain.TestHost oldEntity)
        {
            if (newEntity.CheckIfValidationNeeded(oldEntity, x => x.Description))
            {
                // Description may be empty; only its length is limited.
                RuleFor(x => x.Description)
                    .Length(0, DescriptionLength)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
            }
        }

        private void CheckDeptId(Common.Domain.TestHost newEntity, Common.Domain.TestHost oldEntity)
        {
            if (newEntity.CheckIfValidationNeeded(oldEntity, x => x.DeptId))
            {
                // Zero or negative IDs are reported as missing. Whether the department exists is
                // not checked here.
                RuleFor(x => x.DeptId)
                    .GreaterThan(0)
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.");
            }
        }

        private void CheckHostConfiguration(Common.Domain.TestHost newEntity, Common.Domain.TestHost oldEntity)
        {
            if (newEntity.CheckIfValidationNeeded(oldEntity, x => x.HostConfiguration))
            {
                RuleFor(x => x.HostConfiguration)
                    .Length(0, HostConfigurationLength)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
            }
        }

        private void CheckOS(Common.Domain.TestHost newEntity, Common.Domain.TestHost oldEntity)
        {
            if (newEntity.CheckIfValidationNeeded(oldEntity, x => x.OS))
            {
                // OS is required and capped at 100 characters, the same as HostName.
                RuleFor(x => x.OS)
                    .Must(s => !string.IsNullOrWhiteSpace(s))
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.")
                    .Length(0, OSLength)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
            }
        }


        /// <summary>
        /// The list of entities is not used; each entity is checked on its own.
        /// </summary>
        public void Check(Common.Domain.TestHost newEntity, Common.Domain.TestHost oldEntity, System.Collections.Generic.List<Common.Domain.TestHost> newEntities)
        {
            Check(newEntity, oldEntity);
        }
    }
}
