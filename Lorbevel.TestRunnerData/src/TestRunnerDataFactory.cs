/*
 * Creates a test runner data provider for an app code. Each call opens a new scope and stores it
 * under that app code, sets the app code and application name on the global settings, then
 * resolves the provider.
 */
using ZALNETIA.Common.Contracts;
using System;
using System.Collections.Generic;

namespace Lorbevel.TestRunnerData
{
    public class TestRunnerDataFactory : ITestRunnerDataFactory
    {
        private readonly IScopeSupportProvider _lifetimeSupportProvider;
        private Dictionary<string, IDisposable> _lifetimeScopeDictionary = new Dictionary<string, IDisposable>();

        public TestRunnerDataFactory(IScopeSupportProvider lifetimeSupportProvider)
        {
            _lifetimeSupportProvider = lifetimeSupportProvider;
        }

        public ITestRunnerDataProvider CreateProvider(String appCode)
        {
            if (appCode == null)
            {
                throw new ArgumentNullException("appCode");
            }

            // A second call with the same app code disposes that code's earlier scope before
            // replacing it. Scopes for other app codes stay open.
            if (_lifetimeScopeDictionary.ContainsKey(appCode))
            {
                _lifetimeScopeDictionary[appCode].Dispose();
            }

            _lifetimeScopeDictionary[appCode] = _lifetimeSupportProvider.GetScope();

            // The settings are filled in before the provider is resolved.
            var globalProvider = _lifetimeSupportProvider.GetInstance<IGlobalSettingsProvider>();
            globalProvider.AppCode = appCode;
            globalProvider.ApplicationName = "QAC LORBEVEL.Net TestRunnerDataProvider";

            return _lifetimeSupportProvider.GetInstance<ITestRunnerDataProvider>();
        }
    }
}
