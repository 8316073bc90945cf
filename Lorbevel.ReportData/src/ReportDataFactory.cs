/*
 * Creates a report data provider for an application code, keeping one scope per code from the
 * injected scope support provider. Each call replaces that code's scope, sets the app code and a
 * fixed application name on the global settings instance, and then resolves the provider.
 */
using System;
using System.Collections.Generic;
using ZALNETIA.Common.Contracts;

namespace Lorbevel.ReportData
{
    public class ReportDataFactory : IReportDataFactory
    {
        private readonly IScopeSupportProvider _lifetimeSupportProvider;

        private Dictionary<string, IDisposable> _lifetimeScopeDictionary = new Dictionary<string, IDisposable>();

        public ReportDataFactory(IScopeSupportProvider lifetimeSupportProvider)
        {
            _lifetimeSupportProvider = lifetimeSupportProvider;
        }

        public IReportDataProvider CreateProvider(string appCode)
        {
            if (appCode == null) throw new ArgumentNullException("appCode");

            // A repeated appCode disposes its earlier scope before the entry is overwritten, so
            // the dictionary keeps at most one scope per code.
            if (_lifetimeScopeDictionary.ContainsKey(appCode))
            {
                _lifetimeScopeDictionary[appCode].Dispose();
            }

            _lifetimeScopeDictionary[appCode] = _lifetimeSupportProvider.GetScope();

            var settings = _lifetimeSupportProvider.GetInstance<IGlobalSettingsProvider>();
            settings.AppCode = appCode;
            settings.ApplicationName = "ZALNETIA LORBEVEL.Net ReportDataProvider";

            return _lifetimeSupportProvider.GetInstance<IReportDataProvider>();
        }
    }
}
