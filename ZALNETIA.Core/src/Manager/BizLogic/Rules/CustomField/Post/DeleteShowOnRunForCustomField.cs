/*
 * After a test-case custom field is deleted, removes its number from two per-project,
 * per-department preference lists: the fields shown on the test-run screen and the fields required
 * there. Each list is read, edited in memory, and saved back only when it held the deleted number.
 */
using System.Linq;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.CustomField.Post
{
    public class DeleteShowOnRunForCustomField : IBizPostRule<ZALNETIA.Common.Domain.CustomField>
    {
        private readonly IPreferenceManager _preferenceManager;
        private readonly ILorbevelRequestContext _requestContext;

        public DeleteShowOnRunForCustomField(IPreferenceManager preferenceManager, ILorbevelRequestContext requestContext)
        {
            _preferenceManager = preferenceManager;
            _requestContext = requestContext;
        }

        public void Process(ZALNETIA.Common.Domain.CustomField newEntity, ZALNETIA.Common.Domain.CustomField oldEntity)
        {
            // Acts only on a delete (no new entity, an old one present) while the request is for
            // test cases; inserts and updates return without touching preferences.
            if (newEntity != null || oldEntity == null || _requestContext.EntityCode != EntityCode.TestCase)
            {
                return;
            }

            var projId = _requestContext.ProjId;
            var deptId = _requestContext.DeptId;

            var showOnRunFields = _preferenceManager.GetTestCustomsInTestRun(projId, deptId).ToList();
            // The save is skipped when the number is absent, so an unchanged preference is not
            // rewritten; List.Remove deletes only the first matching entry.
            if (showOnRunFields.Any() && showOnRunFields.Contains(oldEntity.Number))
            {
                showOnRunFields.Remove(oldEntity.Number);
                _preferenceManager.SaveTestCustomsInTestRun(showOnRunFields.ToArray(), projId, deptId);
            }

            // The required-on-run list is checked and saved on its own, whatever happened to the
            // shown list.
            var reqOnRunFields = _preferenceManager.GetTestCustomsRequiredInTestRun(projId, deptId).ToList();
            if (reqOnRunFields.Any() && reqOnRunFields.Contains(oldEntity.Number))
            {
                reqOnRunFields.Remove(oldEntity.Number);
                _preferenceManager.SaveTestCustomsRequiredInTestRun(reqOnRunFields.ToArray(), projId, deptId);
            }
        }
    }
}
