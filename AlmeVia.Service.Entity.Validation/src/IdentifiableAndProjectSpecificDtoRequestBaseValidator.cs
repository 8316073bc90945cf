using AlmeVia.Service.Entity.Common.Interfaces;
using ServiceStack.FluentValidation;

namespace AlmeVia.Service.Entity.Validation
{
    /// <summary>
    /// Base validator for all dtos that implement ProjectSpecific and Identifiable interfaces
    /// Contains all the Rules that are shared between dtos...
    /// </summary>
    public class IdentifiableAndProjectSpecificDtoRequestBaseValidator<T> : ProjectSpecificDtoRequestBaseValidator<T> where T : IProjectSpecificDto, IIdentifiableDto
    {
        /// <summary>
        /// Runs after the base constructor, so a request carries both the ProjectId rule and this
        /// Id rule; zero and negative ids fail.
        /// </summary>
        public IdentifiableAndProjectSpecificDtoRequestBaseValidator()
        {
            //Id Range Check
            RuleFor(x => x.Id).GreaterThan(0);
        }
    }
}
