/*
 * Runs after a test run result is saved. Each of three text fields goes through the base64 image
 * helper, together with the request's department and user and the result's project and id. If any
 * returned text differs from the entity's current value, all three fields are set from the helper
 * output and the entity is written back once through the repository. The helper is called in a
 * fixed order: step, then expected result, then actual result.
 */
using System;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.TestRunResult.Post
{
    /// <summary>
    /// Post rule that stores base64 images embedded in the step, expected result and actual result
    /// fields through IBase64ImageHelper. The result is saved again only if one of those fields
    /// changed.
    /// </summary>
    public class ProcessImagesInTestRunResultFields : IBizPostRule<ZALNETIA.Common.Domain.TestRunResult>
    {
        /// <summary>
        /// The string this helper returns is what gets compared with the field and, on a
        /// difference, saved in its place.
        /// </summary>
        private readonly IBase64ImageHelper _base64ImageHelper;
        /// <summary>
        /// Used only to persist the entity a second time when at least one field changed.
        /// </summary>
        private readonly ITestRunResultRepository _testRunResultRepository;
        /// <summary>
        /// Supplies the user and department ids that are passed to every helper call.
        /// </summary>
        private readonly ILorbevelRequestContext _requestContext;

        public ProcessImagesInTestRunResultFields(IBase64ImageHelper base64ImageHelper, ITestRunResultRepository testRunResultRepository, ILorbevelRequestContext requestContext)
        {
            _base64ImageHelper = base64ImageHelper;
            _testRunResultRepository = testRunResultRepository;
            _requestContext = requestContext;
        }

        public void Process(ZALNETIA.Common.Domain.TestRunResult newEntity, ZALNETIA.Common.Domain.TestRunResult oldEntity)
        {
            // A null new entity skips all work, so neither the helper nor the repository is
            // called.
            if (newEntity == null)
                return;

            var userId = _requestContext.UserId;
            var deptId = _requestContext.DeptId;

            // Each call gets the field text, a field name and a display label, plus the result's
            // id and the TestRunResult entity code.
            var step = _base64ImageHelper.ReplaceBase64Images(deptId, newEntity.ProjectId, userId, newEntity.Step, "Step", "Steps",
                                                               newEntity.Id, EntityCode.TestRunResult);
            var expectedResult = _base64ImageHelper.ReplaceBase64Images(deptId, newEntity.ProjectId, userId, newEntity.ExpectedResult, "ExpectedResult", "Expected Results",
                                                                         newEntity.Id, EntityCode.TestRunResult);
            var actualResult = _base64ImageHelper.ReplaceBase64Images(deptId, newEntity.ProjectId, userId, newEntity.ActualResult, "ActualResult", "Actual Results",
                                                                       newEntity.Id, EntityCode.TestRunResult);

            // Comparison ignores case, so a change in letter case alone does not cause an update.
            if (!string.Equals(step, newEntity.Step, StringComparison.CurrentCultureIgnoreCase)
                || !string.Equals(expectedResult, newEntity.ExpectedResult, StringComparison.CurrentCultureIgnoreCase)
                || !string.Equals(actualResult, newEntity.ActualResult, StringComparison.CurrentCultureIgnoreCase))
            {
                // All three fields are assigned even if only one differed, so a field whose helper
                // output differs only in letter case is still overwritten by that output.
                newEntity.Step = step;
                newEntity.ExpectedResult = expectedResult;
                newEntity.ActualResult = actualResult;

                // Skipped when the helper returned case-insensitively equal text for all three
                // fields, which avoids a second write of the same row.
                _testRunResultRepository.Update(newEntity);
            }
        }
    }
}
