using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Manager.BizLogic.Rules.EmailAlert.Pre;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.IListAlert.Pre
{
    /// <summary>
    /// Binds a list alert to the request's list type and department, as SetAlertFields does for
    /// every alert.
    /// </summary>
    public class SetListAlert : SetAlertFields<ZALNETIA.Common.Domain.ListAlert>
    {
        public SetListAlert(ILorbevelRequestContext requestContext) : base(requestContext)
        {
        }
    }
}
