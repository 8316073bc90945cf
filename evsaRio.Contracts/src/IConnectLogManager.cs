/*
 * Extends ILogManager with two ways to get a connect logger: bound to a name and a connect id, or
 * with no arguments.
 */
using System;
using ZALNETIA.Common.Contracts;

namespace evsaRio.Contracts
{
    public interface IConnectLogManager : ILogManager
    {
        IConnectLogger GetConnectLogger(string name, Guid connectId);
        IConnectLogger GetConnectLogger();
    }
}
