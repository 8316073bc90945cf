/*
 * Validates an entity's numbered custom values with FluentValidation and rebuilds the rule set on
 * every call. Check loads the project's custom field metadata. On an update of a status-bearing
 * entity, it also loads the workflow rows that make fields required or locked for the new status.
 * CheckCustom then adds rules slot by slot, or throws at once for a locked field. Validate runs
 * the gathered rules and throws one exception that joins every failure message. The per-call state
 * lives in instance fields that each Check overwrites.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ServiceStack.FluentValidation;

namespace ZALNETIA.Core.Manager.Validation.Rules.ICustomSpecificDomainEntity
{
    using ColumnWorkflow = ZALNETIA.Common.Domain.ColumnWorkflow;
    public class CheckCustomFields<TEntity>
        : AbstractValidator<TEntity>, IValidationRule<TEntity>
        where TEntity : class, ZALNETIA.Common.Contracts.IEntity, Common.Domain.Interface.ICustomSpecificDomainEntity
    {
        /// <summary>
        /// This is the upper bound passed to CheckCustom for the length rule of slots that are not
        /// multiselect.
        /// </summary>
        private const int CustomLength = 1000000;
        private const int TextLength = 100;

        /// <summary>
        /// Set in Check from the two status codes. It lets CheckCustom demand workflow-required
        /// fields even when their own value was not flagged.
        /// </summary>
        private bool _statusCodeWasChanged;
        /// <summary>
        /// Holds the custom field metadata for the current project and entity. It starts empty and
        /// is replaced on each Check.
        /// </summary>
        private IEnumerable<Metadata> _customFields;

        /// <summary>
        /// Built from _customFields on first use and then kept in this field.
        /// </summary>
        private IEnumerable<Metadata> _customFieldsProjectRequired;
        /// <summary>
        /// Holds the workflow rows for the new status, limited to custom field names. Both lists
        /// are empty when either snapshot lacks a status code.
        /// </summary>
        private IEnumerable<ColumnWorkflow> _workflowRequiredColumns;
        private IEnumerable<ColumnWorkflow> _workflowLockedColumns;

        private readonly IMetadataManager _metadataManager;
        private readonly ILorbevelRequestContext _context;
        private readonly IColumnWorkflowManager _columnWorkflowManager;
        private readonly IGlobalSettingsProvider _globalSettingsProvider;

        /// <summary>
        /// A field counts as required at project level when its metadata has IsRequired set and
        /// IsColLocked clear.
        /// </summary>
        private bool IsColumnRequiredInProject(string columnName)
        {
            if (_customFieldsProjectRequired == null)
            {
                _customFieldsProjectRequired = _customFields.Where(f => !f.IsColLocked && f.IsRequired);
            }

            return _customFieldsProjectRequired.Any(c => c.Name == columnName);
        }

        private bool IsColumnRequiredInWorkflow(string columnName)
        {
            // The global DoNotCheckWorkflow setting turns off both workflow lookups, so only
            // project metadata can then make a field required.
            if (_globalSettingsProvider.DoNotCheckWorkflow)
            {
                return false;
            }
            return _workflowRequiredColumns.Any(c => c.ColName == columnName);
        }

        private bool IsColumnLockedInWorkflow(string columnName)
        {
            if (_globalSettingsProvider.DoNotCheckWorkflow)
            {
                return false;
            }
            return _workflowLockedColumns.Any(c => c.ColName == columnName);
        }

        public CheckCustomFields(IMetadataManager metadataManager, ILorbevelRequestContext context, IColumnWorkflowManager columnWorkflowManager, IGlobalSettingsProvider globalSettingsProvider)
        {
            _metadataManager = metadataManager;
            _context = context;
            _columnWorkflowManager = columnWorkflowManager;
            // Starts as an empty list, so the field is not null before the first Check.
            _customFields = new List<Metadata>();
            _globalSettingsProvider = globalSettingsProvider;
        }

        public void Check(TEntity newEntity, TEntity oldEntity)
        {
            if (newEntity == null)
            {
                return;
            }

            // Only single operations and bulk inserts are validated; any other bulk action skips
            // this rule.
            if (_context.BulkAction != BulkAction.None && _context.BulkAction != BulkAction.Insert)
            {
                return;
            }

            EntityCode entityCode = newEntity.GetEntityCode();

            _customFields = _metadataManager.GetCustomProjectFields(entityCode, _context.ProjId);

            if (!_customFields.Any())
            {
                return;
            }

            var newEntityWithStatusCode = newEntity as ZALNETIA.Common.Domain.Interface.IHasStatusCode;
            var oldEntityWithStatusCode = oldEntity as ZALNETIA.Common.Domain.Interface.IHasStatusCode;
            // Workflow rules apply only when both snapshots expose a status code. That requires an
            // old entity, so they apply on updates only.
            if (newEntityWithStatusCode != null && oldEntityWithStatusCode != null)
            {
                string[] customFieldNames = _customFields.Select(x => x.Name).ToArray();
                _workflowRequiredColumns = _columnWorkflowManager.GetCollection(c =>
                    c.ProjectId == _context.ProjId &&
                    c.EntityCode == entityCode.ToString() &&
                    c.Status == newEntityWithStatusCode.StatusCode &&
                    c.Type == WorkflowColumnType.Required &&
                    customFieldNames.Contains(c.ColName)
                );
                _workflowLockedColumns = _columnWorkflowManager.GetCollection(c =>
                    c.ProjectId == _context.ProjId &&
                    c.EntityCode == entityCode.ToString() &&
                    c.Status == newEntityWithStatusCode.StatusCode &&
                    c.Type == WorkflowColumnType.Locked &&
                    customFieldNames.Contains(c.ColName)
                );

                // Stores the CheckIfValidationNeeded result for StatusCode. CheckCustom consults
                // it for slots whose own value was not flagged.
                _statusCodeWasChanged = newEntityWithStatusCode.CheckIfValidationNeeded(oldEntityWithStatusCode, x => x.StatusCode);
            }
            else
            {
                _workflowRequiredColumns = new List<ColumnWorkflow>();
                _workflowLockedColumns = new List<ColumnWorkflow>();
                _statusCodeWasChanged = false;
            }

            // Custom validations must be excluded from parent validations
            ClearAllRules();

            // ClearAllRules above drops the rules added by earlier calls, so they do not pile up.
            // The loop then covers slots 0 to 89 (Custom1 to Custom90), each with the CustomLength
            // limit.
            for (int i = 0; i < 90; i++)
            {
                CheckCustom(newEntity, oldEntity, i, CustomLength);
            }

            // All rules added above run together, so one exception can report several fields,
            // joined by "; ".
            var validationResult = Validate(newEntity);
            if (!validationResult.IsValid)
            {
                throw new Exception(string.Join("; ", validationResult.Errors.Select(x => x.ErrorMessage)));
            }
        }

        private void CheckCustom(TEntity newEntity, TEntity oldEntity, int numCustom, int length)
        {
            string customFieldInternalName = $"Custom{numCustom + 1}"; // custom has index from 0 in new framework (before it was from 1)
            var customColumn = _customFields.FirstOrDefault(c => c.Name == customFieldInternalName);
            // Messages show the metadata Caption when the slot has metadata, and otherwise the
            // internal name, such as "Custom5".
            string customFieldHumanReadableName = customColumn?.Caption ?? customFieldInternalName;

            // Only slots that CheckIfValidationNeeded flags get the locked, required and length
            // checks. Any other slot can only gain a workflow-required rule in the else branch.
            if (newEntity.CheckIfValidationNeeded(oldEntity, x => x.CustomValues[numCustom]))
            {
                // A locked field fails at once with an exception, not as a collected validation
                // failure.
                if (IsColumnLockedInWorkflow(customFieldInternalName))
                {
                    throw new Exception($"The {customFieldHumanReadableName} field is locked.");
                }

                if (IsColumnRequiredInWorkflow(customFieldInternalName) || IsColumnRequiredInProject(customFieldInternalName))
                {
                    RuleFor(x => x.CustomValues[numCustom])
                        .Must(s => !string.IsNullOrWhiteSpace(s))
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.").WithName(customFieldHumanReadableName);
                }

                // Multiselect handling applies only to slots 0 to 9 whose metadata says
                // Multiselect. Each comma-separated item, once trimmed, must fit ColWidth. For
                // example, "ab, cdef" with ColWidth 3 fails on "cdef", which has 4 characters. The
                // early return skips the CustomLength rule for these slots.
                if (customColumn != null && customColumn.FieldType == "Multiselect" && numCustom < 10)
                {
                    Custom((entity) =>
                    {
                        // The value is read from the newEntity given to CheckCustom, not from the
                        // lambda's own argument.
                        string multiselectValue = newEntity.CustomValues[numCustom];
                        if (!string.IsNullOrWhiteSpace(multiselectValue))
                        {
                            string[] arr = multiselectValue.Split(',');
                            foreach (string item in arr)
                            {
                                int itemLength = item.Trim().Length;

                                if (itemLength > customColumn.ColWidth)
                                {
                                    return new ServiceStack.FluentValidation.Results.ValidationFailure(
                                        customFieldHumanReadableName,
                                        $"'{customFieldHumanReadableName}' must be no longer than {customColumn.ColWidth} characters. {itemLength} characters were entered",
                                        "Custom");
                                }
                            }
                        }

                        return null;
                    });

                    return;
                }

                // Allows 0 up to the given length; with CustomLength that is up to 1000000
                // characters.
                RuleFor(x => x.CustomValues[numCustom])
                        .Length(0, length)
                        .WithMessage(
                            "'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.")
                        .WithName(customFieldHumanReadableName);


            }
            else
            {
                // An untouched value still becomes mandatory when the status changed and the
                // workflow for the new status marks the field required.
                if (_statusCodeWasChanged && IsColumnRequiredInWorkflow(customFieldInternalName))
                {
                    RuleFor(x => x.CustomValues[numCustom])
                        .Must(s => !string.IsNullOrWhiteSpace(s))
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.").WithName(customFieldHumanReadableName);
                }
            }
        }

        /// <summary>
        /// The list of other entities is not used; validation is the same as for a single entity.
        /// </summary>
        public void Check(TEntity newEntity, TEntity oldEntity, List<TEntity> newEntities)
        {
            Check(newEntity, oldEntity);
        }
    }
}
