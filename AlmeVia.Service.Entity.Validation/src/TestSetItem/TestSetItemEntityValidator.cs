/*
 * Validates test set item payloads: a put request needs a non-null Items list whose entries each
 * need non-negative ids. The patch entity checks its optional fields only when their HasValue flag
 * is set.
 */
using System.Linq;

using ServiceStack.FluentValidation;

using AlmeVia.Service.Entity.TestSetItems;
using AlmeVia.AutomationService.Validation.Common.Base;
using AlmeVia.Service.Entity.Validation.Common;


namespace AlmeVia.Service.Entity.Validation.TestSetItem
{
	
	public class RequestTestSetItemPutValidator : IdentifiableAndProjectSpecificDtoRequestBaseValidator<RequestTestSetItemPut>
	{
        public RequestTestSetItemPutValidator()
        {
            RuleFor(x => x.Items).NotNull();
            
            // An empty list passes NotNull and gets no per-item checks, so a put with zero items
            // is valid.
            When(request => request.Items != null && request.Items.Any(), () =>
            {
                RuleFor(request => request.Items).SetCollectionValidator(new TestSetItemEntityValidator());
            });
        }
    }
	
	public class TestSetItemEntityValidator : BaseValidator<TestSetItemEntity>, IDtoValidator
	{
		public TestSetItemEntityValidator() : base()
		{
			RuleFor(x => x.TestId).GreaterThanOrEqualTo(0);
			RuleFor(x => x.AssigneeUserId).GreaterThanOrEqualTo(0);
			RuleFor(x => x.DefaultHostId).GreaterThanOrEqualTo(0);
		}
	}
	
	public class TestSetItemPatchEntityValidator : BaseValidator<TestSetItemPatchEntity>, IDtoValidator
	{
		public TestSetItemPatchEntityValidator() : base()
		{
			RuleFor(x => x.TestId).GreaterThanOrEqualTo(0);
			// An unset HasValue flag skips that field's rule, so an absent field is never
			// rejected; TestId has no flag and is always checked.
			RuleFor(x => x.AssigneeUserId).GreaterThanOrEqualTo(0).When(x => x.AssigneeUserIdHasValue);
			RuleFor(x => x.DefaultHostId).GreaterThanOrEqualTo(0).When(x => x.DefaultHostIdHasValue);
			RuleFor(x => x.Seq).GreaterThanOrEqualTo(0).When(x => x.SeqHasValue);
		}
	}
}
