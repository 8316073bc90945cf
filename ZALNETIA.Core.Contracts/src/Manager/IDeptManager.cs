/*
 * Manager contract for Dept entities keyed by int, plus handling of a Dept's DeptApp items and
 * per-dept reads of name, project and person counts and licenses.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    public interface IDeptManager : IManagerContract<Dept, int>
    {
        Dept LoadDeptApp(Dept dept);
        void AddDeptApp(Dept dept, DeptApp deptApp);
        void RemoveDeptApp(int deptAppId);
        void UpdateDeptAppInDept(Dept dept);

        /// <summary>
        /// Returns all ids of all Active organizations
        /// </summary>
        /// <param name="deptIds">orgIds to filter</param>
        /// <returns></returns>
        IEnumerable<int> GetActiveDepts(IEnumerable<int> deptIds);

        string GetDeptName(int deptId);
        
        IEnumerable<DeptApp> GetDeptApps(int[] deptIds);

         int  GetProjectsCount(int deptId);

         int GetPersonsCount(int deptId);

        /// <summary>
        /// Returns the license number as a string, unlike the int counts.
        /// </summary>
        string GetNumberOfLicenses(int deptId);
    }
}
