/*
 * Declares a COM-exposed factory contract that returns a report data provider for an application
 * code.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorbevel.ReportData
{
    [ComVisible(true)]
    [Guid("D4B47C34-92FD-4A20-A6EE-E95886A9C5E7")]
    public interface IReportDataFactory
    {
        IReportDataProvider CreateProvider(String appCode);
    }
}
