/*
 * Reads a db version string, a db DateTime, and a db offset as a double.
 */
using System;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface ISysInfoRepository
    {
        string GetDbVersion();

        DateTime GetDbDateTime();

        double GetDbDateTimeOffset();
    }
}
