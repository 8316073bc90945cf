using AlmeVia.AutomationService.Validation.Common.Base;
using AlmeVia.Service.Entity.Common.Interfaces;
using System;
using ServiceStack.FluentValidation;

namespace AlmeVia.Service.Entity.Validation
{
    /// <summary>
    /// Base validator for all dtos that implement ProjectSpecific
    /// Contains all the Rules that are shared between dtos...
    /// </summary>
    public class ProjectSpecificDtoRequestBaseValidator<T> : BaseValidator<T>, IDtoValidator where T : IProjectSpecificDto
    {
        /// <summary>
        /// Settable property left unassigned here; nothing in this class reads it.
        /// </summary>
        public Common.Interfaces.IProjectValidator ProjectValidator { get; set; }

        /// <summary>
        /// ProjectId must be at least 1. Every validator deriving from this class inherits the
        /// rule, so changing it changes all project-scoped requests.
        /// </summary>
        public ProjectSpecificDtoRequestBaseValidator() : base()
        {
            //Id Range Check
            RuleFor(x => x.ProjectId).GreaterThan(0);
        }
    }
}
