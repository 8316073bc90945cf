/*
 * Declares the COM-visible contract for reading and writing configuration strings by application
 * code and key, plus a company name and an application-code count.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorbevel.Configuration
{
    [ComVisible(true)]
    [Guid("EA55531F-4695-4557-BB40-CAA9BAAEC56F")]
    public interface IConfigurationManager
    {
        string CompanyName { get; }

        int AppCodesCount { get; }

        string GetValue(string appCode, string key);

        bool TryGetValue(string appCode, string key, out string value);

        void SetValue(string appCode, string key, string value);
    }
}
