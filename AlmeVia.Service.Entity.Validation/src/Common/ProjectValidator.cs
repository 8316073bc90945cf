/*
 * Checks a project id against the allowed projects held by the injected request context.
 */
using System.Linq;
using ZALNETIA.Common.Contracts;
using AlmeVia.Service.Entity.Validation.Common.Interfaces;

namespace AlmeVia.Service.Entity.Validation.Common
{
    public class ProjectValidator : IProjectValidator
    {
        private readonly ILorbevelRequestContext _context;

        public ProjectValidator(ILorbevelRequestContext context)
        {
            _context = context;
        }

        public bool ProjectInAllowedProjects(int projectId)
        {
            // A null or empty allowed list means no restriction, so every id passes. Otherwise the
            // id must equal some entry's ProjectId.
            if (_context.AllowedProjects != null && _context.AllowedProjects.Any())
            {
                return _context.AllowedProjects.Select(x => x.ProjectId).Contains(projectId);
            }
            return true;
        }
    }
}
