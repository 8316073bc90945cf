/*
 * Hands out dashboard data providers per application code, keeping one disposable scope per code
 * from the scope support provider. Each CreateProvider call disposes any scope already held for
 * that code and opens a new one. It then sets the code and a fixed application name on the global
 * settings provider, and only after that resolves the dashboard provider.
 */
using System;
using System.Collections.Generic;
using ZALNETIA.Common.Contracts;

namespace Lorbevel.DashboardData
{

    public class DashboardDataFactory : IDashboardDataFactory
    {
        private readonly IScopeSupportProvider _lifetimeSupportProvider;

        /// <summary>
        /// Keyed by appCode and holds at most one scope per code; a stored scope is disposed only
        /// when a later call for the same code replaces it.
        /// </summary>
        private Dictionary<string, IDisposable> _lifetimeScopeDictionary = new Dictionary<string, IDisposable>();

        public DashboardDataFactory(IScopeSupportProvider lifetimeSupportProvider)
        {
            _lifetimeSupportProvider = lifetimeSupportProvider;
        }

        /// <summary>
        /// Creates DashboardDataProvider for a given application
        /// </summary>
        /// <param name="appCode">Application code stored in the global settings</param>
        /// <returns>instance of IDashboardDataProvider</returns>
        public IDashboardDataProvider CreateProvider(string appCode)
        {
            if (appCode == null)
            {
                throw new ArgumentNullException("appCode");
            }

            if (_lifetimeScopeDictionary.ContainsKey(appCode))
            {
                _lifetimeScopeDictionary[appCode].Dispose();
            }

            _lifetimeScopeDictionary[appCode] = _lifetimeSupportProvider.GetScope();

            var globalSettingsProvider = _lifetimeSupportProvider.GetInstance<IGlobalSettingsProvider>();
            globalSettingsProvider.AppCode = appCode;
            globalSettingsProvider.ApplicationName = "QAC LORBEVEL.Net DashboardDataProvider";

            return _lifetimeSupportProvider.GetInstance<IDashboardDataProvider>();
        }
    }

}
