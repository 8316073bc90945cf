/*
 * ExploratoryTestStep manager contract plus a listing of one test's steps restricted to a project.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    public interface IExploratoryTestStepManager : IManagerContract<ExploratoryTestStep, int>
    {
        IEnumerable<ExploratoryTestStep> GetTestStepsByProject(int testId, int projId);
    }
}
