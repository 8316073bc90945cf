/*
 * Validates RequestUserAll requests: the base class requires DeptId above zero, and paging values
 * are checked only when present.
 */
using AlmeVia.Service.Entity.Users;
using ServiceStack.FluentValidation;

namespace AlmeVia.Service.Entity.Validation.User
{
    public class RequestUserGetAllValidator : RequestUserBaseValidator<RequestUserAll>
    {
        /// <summary>
        /// When Offset or Limit is null, its rule is skipped; otherwise it must be zero or more, so
        /// Offset = -1 fails.
        /// </summary>
        public RequestUserGetAllValidator()
        {
            //Offset
            When(x => x.Offset.HasValue, () => RuleFor(x => x.Offset).GreaterThanOrEqualTo(0));

            //Limit
            When(x => x.Limit.HasValue, () => RuleFor(x => x.Limit).GreaterThanOrEqualTo(0));
        }
    }
}
