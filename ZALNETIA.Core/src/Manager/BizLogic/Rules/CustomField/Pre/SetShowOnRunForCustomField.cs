/*
 * Before a test-case custom field is saved, keeps two per-project, per-department preference lists
 * in step with the field's flags: field numbers shown on the test-run screen and those required
 * there. Each nullable flag is handled separately. A null flag leaves its list alone, true adds
 * the number if missing, and false removes it if present. A list is saved only when it changed.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.CustomField.Pre
{
    public class SetShowOnRunForCustomField : IBizPreRule<ZALNETIA.Common.Domain.CustomField>
    {
        private readonly ILorbevelRequestContext _requestContext;
        private readonly IPreferenceManager _preferenceManager;

        public SetShowOnRunForCustomField(ILorbevelRequestContext requestContext, IPreferenceManager preferenceManager)
        {
            _requestContext = requestContext;
            _preferenceManager = preferenceManager;
        }

        public ZALNETIA.Common.Domain.CustomField Process(ZALNETIA.Common.Domain.CustomField newEntity, ZALNETIA.Common.Domain.CustomField oldEntity)
        {
            // Deletes, and entity codes other than TestCase, return the entity untouched.
            if (newEntity == null || _requestContext.EntityCode != EntityCode.TestCase)
            {
                return newEntity;
            }

            if (newEntity.ShowOnRunScreen.HasValue)
            {
                // The fetched numbers are copied into a new List so they can be edited before
                // being saved back as an array.
                var showOnRunFields = new List<int>(_preferenceManager.GetTestCustomsInTestRun(_requestContext.ProjId, _requestContext.DeptId));
                var saveShowOnRunFields = false;

                // Example: flag true, number 4 and list [2,3] give [2,3,4], which is saved. Flag
                // true with 4 already present changes nothing and skips the save.
                if (((bool)newEntity.ShowOnRunScreen) && !showOnRunFields.Contains(newEntity.Number))
                {
                    showOnRunFields.Add(newEntity.Number);
                    saveShowOnRunFields = true;
                }
                else if (!((bool)newEntity.ShowOnRunScreen) && showOnRunFields.Contains(newEntity.Number))
                {
                    showOnRunFields.Remove(newEntity.Number);
                    saveShowOnRunFields = true;
                }
                
                if (saveShowOnRunFields)
                {
                    _preferenceManager.SaveTestCustomsInTestRun(showOnRunFields.ToArray(), _requestContext.ProjId, _requestContext.DeptId);
                }
            }

            // The required flag does not depend on the shown flag, so this step never adds the
            // number to the shown list.
            if (newEntity.IsRequiredOnRunScreen.HasValue)
            {
                var showReqOnRunFields = new List<int>(_preferenceManager.GetTestCustomsRequiredInTestRun(_requestContext.ProjId, _requestContext.DeptId));
                var saveReqOnRunFields = false;

                if (((bool)newEntity.IsRequiredOnRunScreen) && !showReqOnRunFields.Contains(newEntity.Number))
                {
                    showReqOnRunFields.Add(newEntity.Number);
                    saveReqOnRunFields = true;
                }
                else if (!((bool)newEntity.IsRequiredOnRunScreen) && showReqOnRunFields.Contains(newEntity.Number))
                {
                    showReqOnRunFields.Remove(newEntity.Number);
                    saveReqOnRunFields = true;
                }

                if (saveReqOnRunFields)
                {
                    _preferenceManager.SaveTestCustomsRequiredInTestRun(showReqOnRunFields.ToArray(), _requestContext.ProjId, _requestContext.DeptId);
                }
            }

            return newEntity;
        }
    }
}
