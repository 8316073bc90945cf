/*
 * Returns a SystemInfo object through a single parameterless call.
 */
using ZALNETIA.Common;

namespace ZALNETIA.Core.Contracts.Manager
{
    public interface ISysInfoManager
    {
        SystemInfo Get();
    }
}
