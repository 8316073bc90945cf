using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.Folder.Pre.BeforeDelete
{
    public partial class CheckFolderInSupportManager : IBizPreRule<ZALNETIA.Common.Domain.Folder>
    {
    }
}
