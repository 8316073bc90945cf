/*
 * Validates a test schedule and throws when any rule fails. Each call loads the project's test
 * schedule field metadata, keeps the unlocked required fields, clears the previously built
 * FluentValidation rules and rebuilds them property by property. A property gets rules only when
 * ValidationHelper says it needs validation for the new and old pair, and some rules apply only
 * when the project marks the matching column required. The rebuilt rules then run against the new
 * entity, and all error messages are joined into one exception.
 */
namespace ZALNETIA.Core.Manager.Validation.Rules.TestSchedule
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using ZALNETIA.Common.Constants;
    using ZALNETIA.Common.Contracts;
    using ZALNETIA.Common.Domain;
    using ZALNETIA.Core.Contracts.Manager;
    using ZALNETIA.Core.Contracts.Manager.Validation;

    using ServiceStack.FluentValidation;
    
    public class CheckFieldsForTestSchedule : AbstractValidator<ZALNETIA.Common.Domain.TestSchedule>, IValidationRule<ZALNETIA.Common.Domain.TestSchedule>
    {
        /// <summary>
        /// Unlocked, required project fields for test schedules. Check sets this on each call and
        /// IsColumnRequiredInProject reads it, so it is null until Check has run.
        /// </summary>
        private IEnumerable<Metadata> _projectRequiredColumns;
        private readonly IMetadataManager _metadataManager;
        private readonly ILorbevelRequestContext _lorbevelRequestContext;

        /// <summary>
        /// Maximum lengths, in characters, for the Length rules below; Length(0, n) accepts 0 to n
        /// characters.
        /// </summary>
        private const int AgentsLength = 2000;
        private const int TitleLength = 255;
        private const int DaysRunLength = 300;
        private const int TimeRunLength = 100;

        public CheckFieldsForTestSchedule(IMetadataManager metadataManager, ILorbevelRequestContext lorbevelRequestContext)
        {
            _metadataManager = metadataManager;
            _lorbevelRequestContext = lorbevelRequestContext;
        }

        public void Check(ZALNETIA.Common.Domain.TestSchedule newEntity, ZALNETIA.Common.Domain.TestSchedule oldEntity)
        {
            // A null new entity passes with no rules built or run.
            if (newEntity == null)
            {
                return;
            }

            // ToArray fetches the metadata once; the filtered sequence below is lazy and is
            // re-enumerated over this array on every IsColumnRequiredInProject call.
            var metadatas = _metadataManager.GetProjectFields(EntityCode.TestSchedule, _lorbevelRequestContext.ProjId)
                .ToArray();

            _projectRequiredColumns =
                metadatas.Where(f => !f.IsColLocked && f.IsRequired);
            
            // The validator keeps rules from earlier calls, so without this each call would add
            // another copy of every rule, and rules chosen for a previous entity pair would still
            // run.
            ClearAllRules();

            // Rules run in the order they are added, so this order sets the order of the messages
            // in the thrown exception.
            CheckHostId(newEntity, oldEntity);
            CheckAgents(newEntity, oldEntity);
            CheckTitle(newEntity, oldEntity);
            CheckDaysRun(newEntity, oldEntity);
            CheckDateBegin(newEntity, oldEntity);
            CheckDateEnd(newEntity, oldEntity);
            CheckLastScheduleDate(newEntity, oldEntity);
            CheckTimeRun(newEntity, oldEntity);

            // For example, if Agents and Title are both validated, Agents is blank and Title has
            // 300 characters, one exception carries both messages joined by "; ".
            var v = Validate(newEntity);
            if (!v.IsValid)
            {
                throw new Exception(string.Join("; ", v.Errors.Select(x => x.ErrorMessage)));
            }
        }

        /// <summary>
        /// Matches the metadata Name with case-sensitive ordinal equality; callers pass column
        /// names such as HostName, not property names.
        /// </summary>
        private bool IsColumnRequiredInProject(string columnName)
        {
            return _projectRequiredColumns.Any(c => c.Name == columnName);
        }

        private void CheckHostId(ZALNETIA.Common.Domain.TestSchedule newEntity, ZALNETIA.Common.Domain.TestSchedule oldEntity)
        {
            // When a host is set, a release and a configuration must be set too: ReleaseId and
            // TestConfigId must be greater than 0 whenever HostId is not null, whatever the
            // project metadata says.
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.HostId))
            {
                RuleFor(x => x.ReleaseId)
                    .GreaterThan(0).When(x => x.HostId != null)
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.");

                RuleFor(x => x.TestConfigId)
                    .GreaterThan(0).When(x => x.HostId != null)
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.");

                // The columns HostName, ReleaseName and ConfigurationName decide whether HostId,
                // ReleaseId and TestConfigId respectively are required.
                if (IsColumnRequiredInProject("HostName"))
                {
                    RuleFor(x => x.HostId)
                        .NotNull().WithMessage("'{PropertyName}' is required but was missing, please try again.")
                        .GreaterThan(0)
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }

                if (IsColumnRequiredInProject("ReleaseName"))
                {
                    RuleFor(x => x.ReleaseId)
                        .NotNull().WithMessage("'{PropertyName}' is required but was missing, please try again.")
                        .GreaterThan(0)
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }

                if (IsColumnRequiredInProject("ConfigurationName"))
                {
                    RuleFor(x => x.TestConfigId)
                        .NotNull().WithMessage("'{PropertyName}' is required but was missing, please try again.")
                        .GreaterThan(0)
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }

        private void CheckAgents(ZALNETIA.Common.Domain.TestSchedule newEntity, ZALNETIA.Common.Domain.TestSchedule oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.Agents))
            {
                // Agents is required whatever the metadata says: null, empty or whitespace fails,
                // and so does a value longer than AgentsLength; 2001 characters reports MaxLength
                // 2000 and TotalLength 2001.
                RuleFor(x => x.Agents).Must(s => !string.IsNullOrWhiteSpace(s)).WithMessage("'{PropertyName}' is required but was missing, please try again.")
                    .Length(0, AgentsLength).WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
            }
        }

        private void CheckTitle(ZALNETIA.Common.Domain.TestSchedule newEntity, ZALNETIA.Common.Domain.TestSchedule oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.Title))
            {
                // The length limit applies to every validated Title, while being non-blank is
                // required only when the project marks the Title column required.
                RuleFor(x => x.Title).Length(0, TitleLength).WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");

                if (IsColumnRequiredInProject("Title"))
                {
                    RuleFor(x => x.Title).Must(s => !string.IsNullOrWhiteSpace(s))
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }

        private void CheckDaysRun(ZALNETIA.Common.Domain.TestSchedule newEntity, ZALNETIA.Common.Domain.TestSchedule oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.DaysRun))
            {
                // Like Agents, DaysRun must be non-blank whatever the metadata says and at most
                // DaysRunLength characters.
                RuleFor(x => x.DaysRun).Must(s => !string.IsNullOrWhiteSpace(s)).WithMessage("'{PropertyName}' is required but was missing, please try again.")
                    .Length(0, DaysRunLength).WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
            }
        }

        private void CheckDateEnd(ZALNETIA.Common.Domain.TestSchedule newEntity, ZALNETIA.Common.Domain.TestSchedule oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.DateEnd))
            {
                if (IsColumnRequiredInProject("DateEnd"))
                {
                    // An unset date is null or DateTime.MinValue, so requiring a value greater
                    // than that rejects a date that was never filled in.
                    RuleFor(x => x.DateEnd).NotNull().WithMessage("'{PropertyName}' is required but was missing, please try again.")
                        .GreaterThan(DateTime.MinValue).WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }

        private void CheckDateBegin(ZALNETIA.Common.Domain.TestSchedule newEntity, ZALNETIA.Common.Domain.TestSchedule oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.DateBegin))
            {
                if (IsColumnRequiredInProject("DateBegin"))
                {
                    // Same requirement as DateEnd, applied when the project marks DateBegin
                    // required.
                    RuleFor(x => x.DateBegin).NotNull().WithMessage("'{PropertyName}' is required but was missing, please try again.")
                        .GreaterThan(DateTime.MinValue).WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }

        private void CheckTimeRun(ZALNETIA.Common.Domain.TestSchedule newEntity, ZALNETIA.Common.Domain.TestSchedule oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.TimeRun))
            {
                // TimeRun follows the Title pattern: the TimeRunLength limit always applies, and
                // being non-blank is required only when the project marks TimeRun required.
                RuleFor(x => x.TimeRun).Length(0, TimeRunLength).WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");

                if (IsColumnRequiredInProject("TimeRun"))
                {
                    RuleFor(x => x.TimeRun).Must(s => !string.IsNullOrWhiteSpace(s))
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }

        private void CheckLastScheduleDate(ZALNETIA.Common.Domain.TestSchedule newEntity, ZALNETIA.Common.Domain.TestSchedule oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.LastScheduleDate))
            {
                if (IsColumnRequiredInProject("LastScheduleDate"))
                {
                    // When the column is required, a LastScheduleDate equal to DateTime.MinValue
                    // fails with the missing-value message.
                    RuleFor(x => x.LastScheduleDate).GreaterThan(DateTime.MinValue).WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }

        /// <summary>
        /// Overload that ignores newEntities and validates only the single pair.
        /// </summary>
        public void Check(ZALNETIA.Common.Domain.TestSchedule newEntity, ZALNETIA.Common.Domain.TestSchedule oldEntity, List<ZALNETIA.Common.Domain.TestSchedule> newEntities)
        {
            Check(newEntity, oldEntity);
        }
    }
}
