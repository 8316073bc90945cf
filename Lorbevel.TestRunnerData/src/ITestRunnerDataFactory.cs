using System;

namespace Lorbevel.TestRunnerData
{
    /// <summary>Test Runner assembly's services factory.</summary>    
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("5C2DB1CF-1210-411A-BE0A-C57F55649D9A")]
    public interface ITestRunnerDataFactory
    {
        /// <summary>
        /// Create new Intance of Test runner data provider
        /// </summary>
        /// <param name="appCode">Application Code</param>
        ITestRunnerDataProvider CreateProvider(string appCode);
    }
}
