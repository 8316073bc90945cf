/*
 * Validates RequestProjectUserAll requests: the base class requires ProjectId above zero, and
 * Offset and Limit are each checked only when supplied.
 */
using AlmeVia.Service.Entity.Users;
using ServiceStack.FluentValidation;


namespace AlmeVia.Service.Entity.Validation.User
{
    public class RequestProjectUserAllValidator : ProjectSpecificDtoRequestBaseValidator<RequestProjectUserAll>
    {
        /// <summary>
        /// A null Offset or Limit passes, and zero is accepted, so Limit = 0 is valid.
        /// </summary>
        public RequestProjectUserAllValidator()
        {
            //Offset
            When(x => x.Offset.HasValue, () => RuleFor(x => x.Offset).GreaterThanOrEqualTo(0));

            //Limit
            When(x => x.Limit.HasValue, () => RuleFor(x => x.Limit).GreaterThanOrEqualTo(0));
        }


    }
}
