/*
 * Pre-save rule that ties an alert to the current request's list type and department before it is
 * stored.
 */
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.EmailAlert.Pre {
    public class SetAlertFields<TAlertEntity> :
        IBizPreRule<TAlertEntity>
        where TAlertEntity : ZALNETIA.Common.Domain.Alert {
        private readonly ILorbevelRequestContext _requestContext;

        public SetAlertFields(ILorbevelRequestContext requestContext) {
            _requestContext = requestContext;
        }

        public TAlertEntity Process(TAlertEntity newEntity, TAlertEntity oldEntity) {
            if (newEntity == null)
                return null;
            // These values overwrite whatever the caller sent. The group is always keyed by
            // department, with GroupType "DeptId" and GroupId taken from the request. A null alert
            // is returned as null.
            newEntity.ListTypeCode = _requestContext.ListTypeCode;
            newEntity.GroupType = "DeptId";
            newEntity.GroupId = _requestContext.DeptId;
            return newEntity;
        }
    }
}
