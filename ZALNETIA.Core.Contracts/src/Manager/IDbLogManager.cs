/*
 * DbLog manager contract plus an Add built from severity code, error number, source and
 * description.
 */
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    public interface IDbLogManager : IManagerContract<DbLog, int>
    {
        void Add(string severityCode, int errorNumber, string errorSource, string description);
    }
}
