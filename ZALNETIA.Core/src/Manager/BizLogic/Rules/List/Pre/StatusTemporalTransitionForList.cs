using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasStatusCode.Pre;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.List.Pre
{
    /// <summary>
    /// The temporal status transition for list items. Workflows of lists are kept per list type,
    /// so the rows are looked up under the list type code of the request instead of the entity code.
    /// </summary>
    public class StatusTemporalTransitionForList : StatusTemporalTransition<ZALNETIA.Common.Domain.List>
    {
        private readonly ILorbevelRequestContext _requestContext;

        public StatusTemporalTransitionForList(ILorbevelRequestContext requestContext, IWorkflowManager workflowManager)
            : base(requestContext, workflowManager)
        {
            _requestContext = requestContext;
        }

        protected override string GetEntityCode()
        {
            return string.IsNullOrWhiteSpace(_requestContext.ListTypeCode) ? base.GetEntityCode() : _requestContext.ListTypeCode;
        }
    }
}
