/*
 * Returns an untyped dynamic manager for a given entity code.
 */
using ZALNETIA.Common.Constants;

namespace ZALNETIA.Core.Contracts.Manager
{
    public interface IDynamicManagerFactory
    {
        IDynamicManagerContract Create(EntityCode entityCode);
    }

}
