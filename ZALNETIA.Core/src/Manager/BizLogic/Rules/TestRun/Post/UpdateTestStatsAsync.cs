/*
 * Hands the UpdateTestStats rule type to the PostRuleAsync base class, together with the request
 * context, scope support provider and global settings provider. This class adds no logic of its
 * own.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Manager.BizLogic.Rules.Common.Post;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.TestRun.Post
{
    public class UpdateTestStatsAsync : PostRuleAsync<ZALNETIA.Common.Domain.TestRun>
    {
        public UpdateTestStatsAsync(ILorbevelRequestContext requestContext,
                          IScopeSupportProvider scopeSupportProvider,
                           IGlobalSettingsProvider globalSettingsProvider)
                            : base(typeof(UpdateTestStats), requestContext, scopeSupportProvider, globalSettingsProvider)
        {
        }
      
    }
}
