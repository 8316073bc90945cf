/*
 * Wraps a department manager and adds operations on a department's app subscription record. It
 * also supplies counts and display values drawn from the project, product and person-department
 * repositories. Adding an app copies pricing from the matching product. Loading or updating one
 * writes the result back onto the Dept object passed in.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Exceptions;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace ZALNETIA.Core.Manager
{
    public class DeptManager : ManagerDecoratorBase<Dept, int>, IDeptManager
    {
        private readonly IDeptAppRepository _deptAppRepository;
        private readonly IProductRepository _productRepository;
        private readonly IProjectRepository _projectRepository;
        private readonly IPersonDeptRepository _personDeptRepository;

        public DeptManager(IManagerContract<Dept, int> baseManager,
                            IDeptAppRepository deptAppRepository,
                            IProductRepository productRepository,
                            IProjectRepository projectRepository,
                            IPersonDeptRepository personDeptRepository)
            : base(baseManager)
        {
            _deptAppRepository = deptAppRepository;
            _productRepository = productRepository;
            _projectRepository = projectRepository;
            _personDeptRepository = personDeptRepository;
        }

        protected override Expression<Func<Dept, bool>> Filter => null;

        /// <summary>
        /// Reports a missing department as access denied, with a message that doesn't reveal
        /// whether the ID exists or is just off-limits to the caller.
        /// </summary>
        protected override void ThrowNotFound(int entityId)
        {
            throw new AccessDeniedException($"A department with the ID {entityId} does not exist, or you have no permissions to access it.");
        }

        public Dept LoadDeptApp(Dept dept)
        {
            // Mutates and returns the same Dept instance, so callers may use either the argument
            // or the return value.
            dept.DeptApp = _deptAppRepository.GetByDeptId(dept.Id);

            return dept;
        }

        public void AddDeptApp(Dept dept, DeptApp deptApp)
        {
            deptApp.DeptId = dept.Id;

            // Only the first product for the app code is used; if none matches, the app keeps
            // whatever PricingPlan and SubscriptionPrice it already carried.
            var product = _productRepository.GetByAppCode(deptApp.AppCode).FirstOrDefault();

            if (product != null)
            {
                deptApp.PricingPlan = product.PricingPlan;
                deptApp.SubscriptionPrice = product.SubscriptionPrice;
            }

            _deptAppRepository.Add(deptApp);
        }

        public void RemoveDeptApp(int deptAppId)
        {
            _deptAppRepository.Remove(deptAppId);
        }

        public void UpdateDeptAppInDept(Dept dept)
        {
            // Replaces the department's DeptApp with the object the repository returns, not the
            // one that was sent in.
            dept.DeptApp = _deptAppRepository.Update(dept.DeptApp);
        }

        public IEnumerable<int> GetActiveDepts(IEnumerable<int> deptIds)
        {
            return _deptAppRepository.GetActiveDepts(deptIds);
        }

        public string GetDeptName(int deptId)
        {
            var dept = Get(deptId);
            // An absent department yields an empty string rather than null.
            if (dept == null)
            {
                return string.Empty;
            }
            return dept.DeptName;
        }

        public IEnumerable<DeptApp> GetDeptApps(int[] deptIds)
        {
            // Null or empty input returns null, not an empty sequence, so callers must check for
            // null before enumerating.
            if (deptIds is null || !deptIds.Any())
            {
                return null;
            }

            return _deptAppRepository.GetCollection(x => deptIds.Contains(x.DeptId));
        }

        public int GetProjectsCount(int deptId)
        {
            return _projectRepository.Count(p => p.DeptId == deptId);
        }

        public int GetPersonsCount(int deptId)
        {
            // Counts only the person-department records for which IsActive holds.
            return _personDeptRepository.Count(deptId, p => p.IsActive);
        }

        public string GetNumberOfLicenses(int deptId)
        {
            var deptApp = _deptAppRepository.GetCollection(da => da.DeptId == deptId).FirstOrDefault();
            if (deptApp == null)
            {
                return null;
            }

            // Only the first app row for the department is considered, and no row gives null.
            // Values up to 999999 are shown as a count, e.g. 25 gives "25 concurrent"; 1000000 or
            // more shows "Unlimited".
            return deptApp.LicenseNbrUsers <= 999999 ? string.Format("{0} concurrent", deptApp.LicenseNbrUsers) : "Unlimited";
        }
    }
}
