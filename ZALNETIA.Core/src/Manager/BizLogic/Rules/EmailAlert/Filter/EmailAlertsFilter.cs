/*
 * Builds a query filter that limits alerts to the current application and to the caller's
 * department and its permitted projects.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.EmailAlert.Filter {
    public class EmailAlertsFilter :
        IBizFilterRule<ZALNETIA.Common.Domain.Alert> {

        private readonly ILorbevelRequestContext _context;
        private readonly IGlobalSettingsProvider _settingsProvider;

        public EmailAlertsFilter(ILorbevelRequestContext context, IGlobalSettingsProvider settingsProvider) {
            _context = context;
            _settingsProvider = settingsProvider;
        }

        public Expression<Func<ZALNETIA.Common.Domain.Alert, bool>> Filter() {
            // If any of project, user or department is -1, the method returns null instead of an
            // expression.
            if (_context.ProjId == -1) return null;
            if (_context.UserId == -1) return null;
            var deptId = _context.DeptId;
            if (deptId == -1) return null;
            var appCode = _settingsProvider.AppCode;
            // Only allowed projects of the current department count, and their ids are captured in
            // the expression as an array. In an alert, ProjectId 0 matches every project and
            // DeptId 0 matches every department.
            var allProjects = _context.AllowedProjects.Where(p => p.DeptId == deptId).Select(p => p.ProjectId).ToArray();
            return entity => entity.AppCode == appCode && (entity.ProjectId == 0 || allProjects.Contains(entity.ProjectId)) && (entity.DeptId == 0 || entity.DeptId == deptId);
        }
    }
}
