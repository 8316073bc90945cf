/*
 * Builds a FluentValidation rule set for a test set item on each call, adding a rule only for
 * fields the helper reports as needing validation. It then runs the rules and turns every failure
 * into one exception whose message joins the errors with "; ". Assignee checks read the
 * department's user ids through the request context, loaded once per validator instance and reused
 * afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using ServiceStack.FluentValidation;
using ServiceStack.FluentValidation.Results;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.Validation.Rules.TestSetItem
{
    public partial class CheckFieldsForTestSetItem : ServiceStack.FluentValidation.AbstractValidator<Common.Domain.TestSetItem>,
        IValidationRule<Common.Domain.TestSetItem>
    {
        /// <summary>
        /// Cached ids of the department's users, null until Persons is first read.
        /// </summary>
        private List<int> _persons;
        private readonly IPersonDeptRepository _personDeptsRepository;
        private readonly ILorbevelRequestContext _lorbevelRequestContext;
        /// <summary>
        /// 1024 * 1024 is 1,048,576.
        /// </summary>
        public const int TestSetItemParamsLength = 1024 * 1024;

        private List<int> Persons
        {
            get
            {
                // The repository is queried only on first use, with the request context's DeptId
                // at that moment. Later reads, even from later Check calls on the same instance,
                // reuse this list.
                if (_persons == null)
                {
                    var deptId = _lorbevelRequestContext.DeptId;
                    _persons = _personDeptsRepository.GetUsersByDeptId(deptId).Select(p => p.Id).ToList();
                }

                return _persons;
            }
        }

        public CheckFieldsForTestSetItem(IPersonDeptRepository personDeptsRepository, ILorbevelRequestContext lorbevelRequestContext)
        {
            _personDeptsRepository = personDeptsRepository;
            _lorbevelRequestContext = lorbevelRequestContext;
        }

        public void Check(Common.Domain.TestSetItem newEntity, Common.Domain.TestSetItem oldEntity)
        {
            if (newEntity == null) return;
            // RuleFor adds to the validator's rules, so without clearing, rules from an earlier
            // call would stack up and run again for this entity.
            ClearAllRules();
            CheckTestSetId(newEntity, oldEntity);
            CheckTestId(newEntity, oldEntity);
            CheckAssigneeUserId(newEntity, oldEntity);
            CheckDefaultHostId(newEntity, oldEntity);
            CheckTestSetItemParams(newEntity, oldEntity);

            var test = Validate(newEntity);
            if (!test.IsValid)
            {
                // Two failures, for example a missing TestSetId and a missing TestId, become one
                // message with both texts separated by "; ".
                throw new System.Exception(string.Join("; ", test.Errors.Select(x => x.ErrorMessage)));
            }
        }

        private void CheckTestSetId(Common.Domain.TestSetItem newEntity, Common.Domain.TestSetItem oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.TestSetId))
            {
                // Zero or negative ids fail, so 0 means missing here.
                RuleFor(x => x.TestSetId).GreaterThan(0).WithMessage("'{PropertyName}' is required but was missing, please try again.");
            }
        }

        private void CheckTestId(Common.Domain.TestSetItem newEntity, Common.Domain.TestSetItem oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.TestId))
            {
                RuleFor(x => x.TestId).GreaterThan(0).WithMessage("'{PropertyName}' is required but was missing, please try again.");
            }
        }

        private bool IsEmptyOrDeptPerson(int id)
        {
            // An id of 0 means unassigned and short-circuits, so Persons is not loaded for it. Any
            // other id must be in the department list.
            return (id == 0) || Persons.Contains(id);
        }

        private void CheckAssigneeUserId(Common.Domain.TestSetItem newEntity, Common.Domain.TestSetItem oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.AssigneeUserId))
            {
                // A negative id fails the first check, whose message names ComparisonValue 0.
                RuleFor(x => x.AssigneeUserId).GreaterThanOrEqualTo(0).WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.")
                    .Must(id => IsEmptyOrDeptPerson(id)).WithMessage("'{PropertyName}' must correspond to some user from a department, please try again.");
            }
        }

        private void CheckDefaultHostId(Common.Domain.TestSetItem newEntity, Common.Domain.TestSetItem oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.HostId))
            {
                RuleFor(x => x.HostId).GreaterThanOrEqualTo(0).WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.");
            }
        }

        public void Check(Common.Domain.TestSetItem newEntity, Common.Domain.TestSetItem oldEntity, List<Common.Domain.TestSetItem> newEntities)
        {
            Check(newEntity, oldEntity);
        }
    }
}
