/*
 * Adds one rule to the inherited ProjectId checks: the request's integer entity Id must be greater
 * than zero, so 0 or a negative value fails.
 */
#region

using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.FluentValidation;

#endregion

namespace ralbeRio.Service.Entity.Validation
{
    public class EntityIdAndProjectSpecificDtoRequestBaseValidator<T> : ProjectSpecificDtoRequestBaseValidator<T>
        where T : IProjectSpecificDto, IEntityIdSpecificDto<int>
    {
        public EntityIdAndProjectSpecificDtoRequestBaseValidator()
        {
            RuleFor(x => x.Id).GreaterThan(0);
        }
    }
}
