// ReSharper disable once CheckNamespace

namespace ZALNETIA.Core.Manager.Validation.Rules.TestRunItem
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Common.Constants;
    using Common.Contracts;
    using Common.Domain.Security;
    using Contracts.Manager;
    using Contracts.Manager.Validation;
    using Contracts.Repository;

    using ZALNETIA.Common.Domain;

    using ServiceStack.FluentValidation;

    using Domain = ZALNETIA.Common.Domain;

    /// <summary>
    /// The check fields for test run item.
    /// </summary>
    public class CheckFieldsForTestRunItem : AbstractValidator<Domain.TestRunItem>, IValidationRule<Domain.TestRunItem>
    {


        #region Fields

        /// <summary>
        /// The constant.
        /// </summary>
        private const int TextLength = 100;

        /// <summary>
        /// The _person depts repository.
        /// </summary>
        private readonly IPersonDeptRepository _personDeptsRepository;

        /// <summary>
        /// The _metadata manager.
        /// </summary>
        private readonly IMetadataManager _metadataManager;

        /// <summary>
        /// The _context.
        /// </summary>
        private readonly ILorbevelRequestContext _context;

        /// <summary>
        /// The persons.
        /// </summary>
        private List<int> _persons;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CheckFieldsForTestRunItem"/> class.
        /// </summary>
        /// <param name="personDeptsRepository">
        /// The person depts repository.
        /// </param>
        /// <param name="metadataManager">
        /// The metadata manager.
        /// </param>
        /// <param name="context">
        /// The context.
        /// </param>
        public CheckFieldsForTestRunItem(
            IPersonDeptRepository personDeptsRepository, 
            IMetadataManager metadataManager, 
            ILorbevelRequestContext context)
        {
            // These are kept for use during Check: the metadata manager and the context's ProjId
            // are read first, and the department repository and the context's DeptId feed Persons.
            _personDeptsRepository = personDeptsRepository;
            _metadataManager = metadataManager;
            _context = context;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the persons.
        /// </summary>
        private List<int> Persons
        {
            get
            {
                // While _persons is null, the getter builds a fresh list of ids of the users that
                // the repository returns for the request context's department.
                if (_persons == null)
                {
                    // DeptId is read when Persons is accessed, which happens inside Validate when
                    // the RunByUserId rule runs, not when the rule is registered.
                    var deptId = _context.DeptId;
                    return
                        _personDeptsRepository.GetUsersByDeptId(deptId).Select(p => p.Id).ToList();
                }

                return _persons;
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// The check.
        /// </summary>
        /// <param name="newEntity">
        /// The new entity.
        /// </param>
        /// <param name="oldEntity">
        /// The old entity.
        /// </param>
        /// <exception cref="Exception">
        /// On any check failor.
        /// </exception>
        public void Check(Domain.TestRunItem newEntity, Domain.TestRunItem oldEntity)
        {
            // With a null entity no rule is registered or run, so nothing is thrown.
            if (newEntity == null)
            {
                return;
            }

            var customValidations = this._metadataManager.GetProjectFields(EntityCode.TestRunItem, _context.ProjId).ToArray();

            // Each RuleFor below adds to this validator's rule set. Clearing first stops rules
            // from an earlier Check on the same instance from piling up and running again on this
            // entity.
            this.ClearAllRules();

            // Each helper registers its rule only when ValidationHelper.CheckIfValidationNeeded
            // returns true for that property. So a property can go unchecked, and its rule can be
            // absent, for a given pair of entities.
            this.CheckTestRunId(newEntity, oldEntity);

            this.CheckTestId(newEntity, oldEntity);

            this.CheckSequenceNumber(newEntity, oldEntity);

            this.CheckStatusCode(newEntity, oldEntity);

            this.CheckRunTime(newEntity, oldEntity);

            this.CheckRunByUserId(newEntity, oldEntity);

            this.CheckRunByHostId(newEntity, oldEntity);

            // Validate runs every rule registered above against the new entity and gathers all
            // failures, not just the first one.
            var validationResult = this.Validate(newEntity);

            if (!validationResult.IsValid)
            {
                // Messages are joined with "; ". For example, TestRunId 0 and SequenceNumber 0
                // give two "is required" messages in one exception. FluentValidation fills
                // {PropertyName} with the split name, such as "Test Run Id".
                throw new Exception(string.Join("; ", validationResult.Errors.Select(x => x.ErrorMessage)));
            }
        }

        private void CheckTestRunId(Domain.TestRunItem newEntity, Domain.TestRunItem oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.TestRunId))
            {
                // Zero counts as missing: 0 or a negative id fails with the "is required" message.
                this.RuleFor(x => x.TestRunId).
                        GreaterThan(0).
                        WithMessage("'{PropertyName}' is required but was missing, please try again.");
            }
        }

        private void CheckTestId(Domain.TestRunItem newEntity, Domain.TestRunItem oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.TestId))
            {
                // Unlike TestRunId, zero passes here; only negative values fail.
                this.RuleFor(x => x.TestId).
                        GreaterThanOrEqualTo(0).
                        WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.");
            }
        }

        private void CheckSequenceNumber(Domain.TestRunItem newEntity, Domain.TestRunItem oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.SequenceNumber))
            {
                this.RuleFor(x => x.SequenceNumber).
                        GreaterThan(0).
                        WithMessage("'{PropertyName}' is required but was missing, please try again.");
            }
        }

        private void CheckStatusCode(Domain.TestRunItem newEntity, Domain.TestRunItem oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode))
            {
                // Null, empty and whitespace-only values fail Must. Length then caps the value at
                // TextLength: 101 characters fail with MaxLength 100 and TotalLength 101.
                this.RuleFor(x => x.StatusCode).
                        Must(s => !string.IsNullOrWhiteSpace(s)).
                        WithMessage("'{PropertyName}' is required but was missing, please try again.").
                        Length(0, TextLength).
                        WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
            }
        }

        private void CheckRunTime(Domain.TestRunItem newEntity, Domain.TestRunItem oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.RunTime))
            {
                // A null RunTime is skipped by When, so only a present negative value fails.
                this.RuleFor(x => x.RunTime).
                        GreaterThanOrEqualTo(0).
                        When(x => x.RunTime.HasValue).
                        WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.");
            }
        }

        private void CheckRunByHostId(Domain.TestRunItem newEntity, Domain.TestRunItem oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.HostId))
            {
                // As with RunTime, a null HostId passes, and a present value must be at least 0.
                this.RuleFor(x => x.HostId).
                        GreaterThanOrEqualTo(0).
                        When(x => x.HostId.HasValue).
                        WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.");
            }
        }

        private void CheckRunByUserId(Domain.TestRunItem newEntity, Domain.TestRunItem oldEntity)
        {
            // Zero is accepted without a lookup. Any other value must appear in Persons: with
            // department users {3, 5}, id 5 passes and id 7 fails. The predicate only runs under
            // the HasValue condition below, so id.Value is not read on null.
            Func<int?, bool> isInsidePersonsList = id => (id == 0) || Persons.Contains(id.Value);

            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.RunByUserId))
            {
                // A null RunByUserId skips both checks. A present value must be at least 0 and
                // must also pass the department-membership predicate, each with its own message.
                this.RuleFor(x => x.RunByUserId).
                        GreaterThanOrEqualTo(0).
                        When(x => x.RunByUserId.HasValue).
                        WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.").
                        Must(isInsidePersonsList).
                        When(x => x.RunByUserId.HasValue).
                        WithMessage("'{PropertyName}' must correspond to some user from a department, please try again.");
            }
        }

        /// <summary>
        /// The batch list is not used; each entity is validated on its own.
        /// </summary>
        public void Check(Domain.TestRunItem newEntity, Domain.TestRunItem oldEntity, List<Domain.TestRunItem> newEntities)
        {
            this.Check(newEntity, oldEntity);
        }
        #endregion
    }
}
